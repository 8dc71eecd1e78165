/*
 * A small fixed-size dialog with two print actions that both call
 * ReportWriter.PrintUserConfiguration. One prints the user list passed to the constructor; the
 * other prints every user in the current project's device configuration.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RE434Manager.Logic;
using RE434Manager.Logic.ProjectManagement;

namespace RE434Manager.UI.Reports {
    public class UserReport : Form {
        private List<RemoteDeviceUser> selectedUsers;
        private IContainer components;
        private Button buttonExit;
        private Button buttonZaznaczone;
        private Button buttonWszystkie;

        public UserReport(List<RemoteDeviceUser> users) {
            InitializeComponent();
            selectedUsers = users;
            // The counts are appended after InitializeComponent sets the base captions, so three
            // users gives "Lista zaznaczonych [3]". Captions are not refreshed if either list
            // changes later.
            buttonZaznaczone.Text += string.Format(" [{0}]", selectedUsers.Count);
            // Requires a current project with a device configuration when the form is constructed.
            buttonWszystkie.Text += string.Format(" [{0}]", ProjectManager.CurrentProject.DeviceConfiguration.Users.Count);
        }

        private void buttonExit_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void buttonZaznaczone_Click(object sender, System.EventArgs e) {
            ReportWriter.PrintUserConfiguration(selectedUsers);
        }

        private void buttonWszystkie_Click(object sender, System.EventArgs e) {
            // Passes a new list built from the project's users rather than the project's own
            // collection.
            ReportWriter.PrintUserConfiguration(new List<RemoteDeviceUser>(ProjectManager.CurrentProject.DeviceConfiguration.Users));
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            buttonExit = new Button();
            buttonZaznaczone = new Button();
            buttonWszystkie = new Button();
            SuspendLayout();
            // 
            // buttonExit
            // 
            buttonExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonExit.Location = new Point(192, 80);
            buttonExit.Name = "buttonExit";
            buttonExit.Size = new Size(75, 23);
            buttonExit.TabIndex = 0;
            buttonExit.Text = "Zamknij";
            buttonExit.UseVisualStyleBackColor = true;
            buttonExit.Click += new System.EventHandler(buttonExit_Click);
            // 
            // buttonZaznaczone
            // 
            buttonZaznaczone.Location = new Point(12, 12);
            buttonZaznaczone.Name = "buttonZaznaczone";
            buttonZaznaczone.Size = new Size(255, 23);
            buttonZaznaczone.TabIndex = 1;
            buttonZaznaczone.Text = "Lista zaznaczonych";
            buttonZaznaczone.UseVisualStyleBackColor = true;
            buttonZaznaczone.Click += new System.EventHandler(buttonZaznaczone_Click);
            // 
            // buttonWszystkie
            // 
            buttonWszystkie.Location = new Point(12, 41);
            buttonWszystkie.Name = "buttonWszystkie";
            buttonWszystkie.Size = new Size(255, 23);
            buttonWszystkie.TabIndex = 2;
            buttonWszystkie.Text = "Lista wszystkich";
            buttonWszystkie.UseVisualStyleBackColor = true;
            buttonWszystkie.Click += new System.EventHandler(buttonWszystkie_Click);
            // 
            // UserReport
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(279, 115);
            Controls.Add(buttonWszystkie);
            Controls.Add(buttonZaznaczone);
            Controls.Add(buttonExit);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "UserReport";
            Text = "Raport pilotów";
            ResumeLayout(false);
        }
    }
}
