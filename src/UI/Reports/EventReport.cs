/*
 * A window offering three event printouts, each passed to ReportWriter.PrintEvents: the events of
 * the given users, the given events, or the current project's whole event log. The lists are
 * handed in at construction, and the button captions show their counts as they were at that
 * moment.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RE434Manager.Logic;
using RE434Manager.Logic.ProjectManagement;

namespace RE434Manager.UI.Reports
{
    public class EventReport : Form
    {
        private List<RemoteDeviceUser> selectedUsers;
        private List<RemoteDeviceEvent> selectedEvents;
        private IContainer components;
        private Button buttonExit;
        private Button buttonPiloty;
        private Button buttonZaznaczone;
        private Button buttonWszystkie;

        public EventReport(List<RemoteDeviceUser> users, List<RemoteDeviceEvent> events)
        {
            InitializeComponent();
            // Stored by reference, as in UserReport.
            selectedUsers = users;
            selectedEvents = events;
            // The counts are appended to the designer text and fixed here, e.g. " [3]".
            buttonPiloty.Text += string.Format(" [{0}]", selectedUsers.Count);
            buttonZaznaczone.Text += string.Format(" [{0}]", selectedEvents.Count);
            // This needs a loaded project. If the log grows while the window is open, the caption
            // count stays as it was, but the click prints the log as it is at that time.
            buttonWszystkie.Text += string.Format(" [{0}]", ProjectManager.CurrentProject.EventLog.Events.Count);
        }

        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void buttonPiloty_Click(object sender, System.EventArgs e)
        {
            // The users are printed as they stand at the click, since the list is shared with the
            // caller.
            ReportWriter.PrintEvents(selectedUsers);
        }

        private void buttonZaznaczone_Click(object sender, System.EventArgs e)
        {
            // The cast gives the argument the static type IList<RemoteDeviceEvent>, and that type
            // decides which PrintEvents overload the call binds to.
            ReportWriter.PrintEvents((IList<RemoteDeviceEvent>)selectedEvents);
        }

        private void buttonWszystkie_Click(object sender, System.EventArgs e)
        {
            ReportWriter.PrintEvents(ProjectManager.CurrentProject.EventLog.Events);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            buttonExit = new Button();
            buttonPiloty = new Button();
            buttonZaznaczone = new Button();
            buttonWszystkie = new Button();
            SuspendLayout();
            // 
            // buttonExit
            // 
            buttonExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonExit.Location = new Point(192, 109);
            buttonExit.Name = "buttonExit";
            buttonExit.Size = new Size(75, 23);
            buttonExit.TabIndex = 0;
            buttonExit.Text = "Zamknij";
            buttonExit.UseVisualStyleBackColor = true;
            buttonExit.Click += new System.EventHandler(buttonExit_Click);
            // 
            // buttonPiloty
            // 
            buttonPiloty.Location = new Point(12, 12);
            buttonPiloty.Name = "buttonPiloty";
            buttonPiloty.Size = new Size(255, 23);
            buttonPiloty.TabIndex = 1;
            buttonPiloty.Text = "Zdarzenia zaznaczonych pilotów";
            buttonPiloty.UseVisualStyleBackColor = true;
            buttonPiloty.Click += new System.EventHandler(buttonPiloty_Click);
            // 
            // buttonZaznaczone
            // 
            buttonZaznaczone.Location = new Point(12, 41);
            buttonZaznaczone.Name = "buttonZaznaczone";
            buttonZaznaczone.Size = new Size(255, 23);
            buttonZaznaczone.TabIndex = 2;
            buttonZaznaczone.Text = "Lista zaznaczonych zdarzeń";
            buttonZaznaczone.UseVisualStyleBackColor = true;
            buttonZaznaczone.Click += new System.EventHandler(buttonZaznaczone_Click);
            // 
            // buttonWszystkie
            // 
            buttonWszystkie.Location = new Point(12, 70);
            buttonWszystkie.Name = "buttonWszystkie";
            buttonWszystkie.Size = new Size(255, 23);
            buttonWszystkie.TabIndex = 3;
            buttonWszystkie.Text = "Lista wszystkich zdarzeń";
            buttonWszystkie.UseVisualStyleBackColor = true;
            buttonWszystkie.Click += new System.EventHandler(buttonWszystkie_Click);
            // 
            // EventReport
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(279, 144);
            Controls.Add(buttonWszystkie);
            Controls.Add(buttonZaznaczone);
            Controls.Add(buttonPiloty);
            Controls.Add(buttonExit);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "EventReport";
            Text = "Raport zdarzeń";
            ResumeLayout(false);
        }
    }
}
