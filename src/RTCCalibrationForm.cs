/*
 * Shows a small modal dialog where the user picks a clock correction from -31 to +31. OK and
 * Cancel set DialogResult, and after OK the caller reads RTCCalibrationValue, which turns the
 * picked number into the receiver's encoding.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RE434Manager
{
    public class RTCCalibrationForm : Form
    {
        private IContainer components;
        private Label labelCalibration;
        private NumericUpDown numericUpDownCalibration;
        private Button buttonOK;
        private Button buttonCancel;

        public RTCCalibrationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The correction in the receiver's encoding, the inverse of CommandManager.GetCalibration:
        /// +n is sent as n + 32 and -n as n. For example, +3 gives 35 and -3 gives 3; zero gives 32.
        /// </summary>
        public int RTCCalibrationValue
        {
            get
            {
                int value = (int)numericUpDownCalibration.Value;
                // With the -31 to 31 limits set below, negative picks map to 1..31 and the rest to
                // 32..63, so the two halves never overlap.
                if (value < 0)
                    return -value;
                return value + 32;
            }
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
            labelCalibration = new Label();
            numericUpDownCalibration = new NumericUpDown();
            buttonOK = new Button();
            buttonCancel = new Button();
            ((ISupportInitialize)numericUpDownCalibration).BeginInit();
            SuspendLayout();
            // 
            // labelCalibration
            // 
            labelCalibration.AutoSize = true;
            labelCalibration.Location = new Point(12, 15);
            labelCalibration.Name = "labelCalibration";
            labelCalibration.Size = new Size(84, 13);
            labelCalibration.TabIndex = 0;
            labelCalibration.Text = "Korekta zegara:";
            // 
            // numericUpDownCalibration
            // 
            numericUpDownCalibration.Location = new Point(120, 12);
            numericUpDownCalibration.Maximum = 31;
            numericUpDownCalibration.Minimum = -31;
            numericUpDownCalibration.Name = "numericUpDownCalibration";
            numericUpDownCalibration.Size = new Size(70, 20);
            numericUpDownCalibration.TabIndex = 1;
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(34, 45);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(115, 45);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Anuluj";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // RTCCalibrationForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(202, 80);
            Controls.Add(labelCalibration);
            Controls.Add(numericUpDownCalibration);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RTCCalibrationForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Kalibracja zegara";
            ((ISupportInitialize)numericUpDownCalibration).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
