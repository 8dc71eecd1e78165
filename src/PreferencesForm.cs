/*
 * Edits the application settings by copying a configuration object into a COM port list and four
 * check boxes. Each control's value is exposed as a property, to be read back after OK. The port
 * list holds the ports the system reports when the dialog opens. The form only reads the
 * configuration and never writes to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using RE434Manager.Logic;

namespace RE434Manager
{
    public class PreferencesForm : Form
    {
        private IContainer components;
        private Label labelComPort;
        private ComboBox comboBoxComPort;
        private CheckBox checkBoxOpenReport;
        private CheckBox checkBoxPlaySound;
        private CheckBox checkBoxAutoSave;
        private CheckBox checkBoxRetrieveEvents;
        private Button buttonOK;
        private Button buttonCancel;

        public PreferencesForm(ApplicationConfig config)
        {
            InitializeComponent();
            // The ports are loaded before SelectedComPort is set, so the saved port can be matched
            // against them, or added if it is missing.
            comboBoxComPort.Items.AddRange(SerialPort.GetPortNames());
            SelectedComPort = config.ComPort;
            // The configuration's OpenReportAfterPrint value feeds the check box that is exposed
            // as OpenReportAfterSave.
            OpenReportAfterSave = config.OpenReportAfterPrint;
            PlaySoundOnEvent = config.PlaySoundOnEvent;
            AutoSaveProjectOnClose = config.AutoSaveProjectOnClose;
            RetrieveMissingEvents = config.RetrieveMissingEvents;
        }

        public string SelectedComPort
        {
            get
            {
                // Returns null when no item is selected.
                return comboBoxComPort.SelectedItem as string;
            }
            set
            {
                // A configured port that is not present now still stays selectable.
                if (!String.IsNullOrEmpty(value) && !comboBoxComPort.Items.Contains(value))
                    comboBoxComPort.Items.Add(value);
                comboBoxComPort.SelectedItem = value;
            }
        }

        public bool OpenReportAfterSave
        {
            get { return checkBoxOpenReport.Checked; }
            set { checkBoxOpenReport.Checked = value; }
        }

        public bool PlaySoundOnEvent
        {
            get { return checkBoxPlaySound.Checked; }
            set { checkBoxPlaySound.Checked = value; }
        }

        public bool AutoSaveProjectOnClose
        {
            get { return checkBoxAutoSave.Checked; }
            set { checkBoxAutoSave.Checked = value; }
        }

        public bool RetrieveMissingEvents
        {
            get { return checkBoxRetrieveEvents.Checked; }
            set { checkBoxRetrieveEvents.Checked = value; }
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
            labelComPort = new Label();
            comboBoxComPort = new ComboBox();
            checkBoxOpenReport = new CheckBox();
            checkBoxPlaySound = new CheckBox();
            checkBoxAutoSave = new CheckBox();
            checkBoxRetrieveEvents = new CheckBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            // 
            // labelComPort
            // 
            labelComPort.AutoSize = true;
            labelComPort.Location = new Point(12, 15);
            labelComPort.Name = "labelComPort";
            labelComPort.Size = new Size(56, 13);
            labelComPort.TabIndex = 0;
            labelComPort.Text = "Port COM:";
            // 
            // comboBoxComPort
            // 
            comboBoxComPort.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxComPort.Location = new Point(110, 12);
            comboBoxComPort.Name = "comboBoxComPort";
            comboBoxComPort.Size = new Size(150, 21);
            comboBoxComPort.TabIndex = 1;
            // 
            // checkBoxOpenReport
            // 
            checkBoxOpenReport.AutoSize = true;
            checkBoxOpenReport.Location = new Point(12, 45);
            checkBoxOpenReport.Name = "checkBoxOpenReport";
            checkBoxOpenReport.Size = new Size(200, 17);
            checkBoxOpenReport.TabIndex = 2;
            checkBoxOpenReport.Text = "Otwieraj raport po zapisaniu";
            checkBoxOpenReport.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlaySound
            // 
            checkBoxPlaySound.AutoSize = true;
            checkBoxPlaySound.Location = new Point(12, 68);
            checkBoxPlaySound.Name = "checkBoxPlaySound";
            checkBoxPlaySound.Size = new Size(200, 17);
            checkBoxPlaySound.TabIndex = 3;
            checkBoxPlaySound.Text = "Sygnał dźwiękowy przy zdarzeniu";
            checkBoxPlaySound.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoSave
            // 
            checkBoxAutoSave.AutoSize = true;
            checkBoxAutoSave.Location = new Point(12, 91);
            checkBoxAutoSave.Name = "checkBoxAutoSave";
            checkBoxAutoSave.Size = new Size(200, 17);
            checkBoxAutoSave.TabIndex = 4;
            checkBoxAutoSave.Text = "Zapisuj projekt przy zamykaniu";
            checkBoxAutoSave.UseVisualStyleBackColor = true;
            // 
            // checkBoxRetrieveEvents
            // 
            checkBoxRetrieveEvents.AutoSize = true;
            checkBoxRetrieveEvents.Location = new Point(12, 114);
            checkBoxRetrieveEvents.Name = "checkBoxRetrieveEvents";
            checkBoxRetrieveEvents.Size = new Size(200, 17);
            checkBoxRetrieveEvents.TabIndex = 5;
            checkBoxRetrieveEvents.Text = "Pobieraj brakujące zdarzenia";
            checkBoxRetrieveEvents.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(104, 147);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 6;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(185, 147);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 7;
            buttonCancel.Text = "Anuluj";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // PreferencesForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(272, 182);
            Controls.Add(labelComPort);
            Controls.Add(comboBoxComPort);
            Controls.Add(checkBoxOpenReport);
            Controls.Add(checkBoxPlaySound);
            Controls.Add(checkBoxAutoSave);
            Controls.Add(checkBoxRetrieveEvents);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PreferencesForm";
            Text = "Ustawienia";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
