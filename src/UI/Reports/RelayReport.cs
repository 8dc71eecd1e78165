/*
 * A window for choosing relay channels and printing their configuration. All four boxes start
 * checked and, once built, carry the current project's relay names, so a project must be loaded.
 * The print button turns the checked boxes into a mask of Relay values and passes it to
 * ReportWriter.PrintRelayConfig.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RE434Manager.Logic;
using RE434Manager.Logic.ProjectManagement;

namespace RE434Manager.UI.Reports
{
    public class RelayReport : Form
    {
        private IContainer components;
        private Button buttonExit;
        private CheckBox checkBoxRelay1;
        private CheckBox checkBoxRelay2;
        private CheckBox checkBoxRelay3;
        private CheckBox checkBoxRelay4;
        private Button buttonZaznaczone;

        public RelayReport()
        {
            // The names are read once here and replace the designer captions "1" to "4". Renaming
            // a relay while the window is open does not update them.
            InitializeComponent();
            checkBoxRelay1.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay1);
            checkBoxRelay2.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay2);
            checkBoxRelay3.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay3);
            checkBoxRelay4.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay4);
        }

        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void buttonZaznaczone_Click(object sender, System.EventArgs e)
        {
            // Mask of Relay flags, e.g. channels 1 and 3 give 5.
            int relays = 0;
            if (checkBoxRelay1.Checked)
                relays |= (int)Relay.Relay1;
            if (checkBoxRelay2.Checked)
                relays |= (int)Relay.Relay2;
            if (checkBoxRelay3.Checked)
                relays |= (int)Relay.Relay3;
            if (checkBoxRelay4.Checked)
                relays |= (int)Relay.Relay4;
            // With every box cleared, the mask is 0 and is still passed on. What gets printed in
            // that case is left to ReportWriter.
            ReportWriter.PrintRelayConfig(relays);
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
            checkBoxRelay1 = new CheckBox();
            checkBoxRelay2 = new CheckBox();
            checkBoxRelay3 = new CheckBox();
            checkBoxRelay4 = new CheckBox();
            buttonZaznaczone = new Button();
            SuspendLayout();
            // 
            // buttonExit
            // 
            buttonExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonExit.Location = new Point(192, 142);
            buttonExit.Name = "buttonExit";
            buttonExit.Size = new Size(75, 23);
            buttonExit.TabIndex = 0;
            buttonExit.Text = "Zamknij";
            buttonExit.UseVisualStyleBackColor = true;
            buttonExit.Click += new System.EventHandler(buttonExit_Click);
            // 
            // checkBoxRelay1
            // 
            checkBoxRelay1.Checked = true;
            checkBoxRelay1.Location = new Point(12, 12);
            checkBoxRelay1.Name = "checkBoxRelay1";
            checkBoxRelay1.Size = new Size(255, 20);
            checkBoxRelay1.TabIndex = 1;
            checkBoxRelay1.Text = "1";
            checkBoxRelay1.UseVisualStyleBackColor = true;
            // 
            // checkBoxRelay2
            // 
            checkBoxRelay2.Checked = true;
            checkBoxRelay2.Location = new Point(12, 35);
            checkBoxRelay2.Name = "checkBoxRelay2";
            checkBoxRelay2.Size = new Size(255, 20);
            checkBoxRelay2.TabIndex = 2;
            checkBoxRelay2.Text = "2";
            checkBoxRelay2.UseVisualStyleBackColor = true;
            // 
            // checkBoxRelay3
            // 
            checkBoxRelay3.Checked = true;
            checkBoxRelay3.Location = new Point(12, 58);
            checkBoxRelay3.Name = "checkBoxRelay3";
            checkBoxRelay3.Size = new Size(255, 20);
            checkBoxRelay3.TabIndex = 3;
            checkBoxRelay3.Text = "3";
            checkBoxRelay3.UseVisualStyleBackColor = true;
            // 
            // checkBoxRelay4
            // 
            checkBoxRelay4.Checked = true;
            checkBoxRelay4.Location = new Point(12, 81);
            checkBoxRelay4.Name = "checkBoxRelay4";
            checkBoxRelay4.Size = new Size(255, 20);
            checkBoxRelay4.TabIndex = 4;
            checkBoxRelay4.Text = "4";
            checkBoxRelay4.UseVisualStyleBackColor = true;
            // 
            // buttonZaznaczone
            // 
            buttonZaznaczone.Location = new Point(12, 107);
            buttonZaznaczone.Name = "buttonZaznaczone";
            buttonZaznaczone.Size = new Size(255, 23);
            buttonZaznaczone.TabIndex = 5;
            buttonZaznaczone.Text = "Konfiguracja zaznaczonych kanałów";
            buttonZaznaczone.UseVisualStyleBackColor = true;
            buttonZaznaczone.Click += new System.EventHandler(buttonZaznaczone_Click);
            // 
            // RelayReport
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(279, 177);
            Controls.Add(buttonZaznaczone);
            Controls.Add(checkBoxRelay4);
            Controls.Add(checkBoxRelay3);
            Controls.Add(checkBoxRelay2);
            Controls.Add(checkBoxRelay1);
            Controls.Add(buttonExit);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "RelayReport";
            Text = "Raport kanałów";
            ResumeLayout(false);
        }
    }
}
