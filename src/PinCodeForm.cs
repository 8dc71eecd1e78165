/*
 * Modal dialog that asks for one masked PIN, readable and settable through Password. OK and Cancel
 * close it through their DialogResult values, and Enter and Escape map to them. Nothing here
 * checks the entered text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RE434Manager
{
    public class PinCodeForm : Form
    {
        private IContainer components;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonOK;
        private Button buttonCancel;

        public PinCodeForm()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
            set { textBoxPassword.Text = value; }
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
            labelPassword = new Label();
            textBoxPassword = new TextBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            // 
            // labelPassword
            // 
            labelPassword.AutoSize = true;
            labelPassword.Location = new Point(12, 15);
            labelPassword.Name = "labelPassword";
            labelPassword.Size = new Size(28, 13);
            labelPassword.TabIndex = 0;
            labelPassword.Text = "PIN:";
            // 
            // textBoxPassword
            // 
            textBoxPassword.Location = new Point(60, 12);
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.Size = new Size(150, 20);
            textBoxPassword.TabIndex = 1;
            textBoxPassword.UseSystemPasswordChar = true;
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(54, 45);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(135, 45);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Anuluj";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // PinCodeForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(222, 80);
            Controls.Add(labelPassword);
            Controls.Add(textBoxPassword);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PinCodeForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "PIN administratora";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
