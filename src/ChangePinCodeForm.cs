/*
 * Collects PIN codes in one of three modes: changing the admin PIN (new and repeat), changing a
 * device PIN (current, new and repeat), or entering a device PIN (one field). Setting Mode hides
 * the unused rows, stacks the rest and resizes the dialog. After an OK result the values are read
 * through OldPassword and NewPassword. OK closes the dialog only when the new and repeated PINs
 * match, and input mode skips that comparison.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RE434Manager.Properties;

namespace RE434Manager
{
    public class ChangePinCodeForm : Form
    {
        public enum ChangePinMode { ChangeAdminCode, ChangeDeviceCode, InputDeviceCode }

        private ChangePinMode mode;
        private IContainer components;
        private Label labelOld;
        private TextBox textBoxOld;
        private Label labelNew;
        private TextBox textBoxNew;
        private Label labelRepeat;
        private TextBox textBoxRepeat;
        private Button buttonOK;
        private Button buttonCancel;

        public ChangePinCodeForm()
        {
            InitializeComponent();
            // Lays out the default mode, ChangeAdminCode, which is the enum's first value, before
            // any caller sets Mode.
            ApplyMode();
        }

        public ChangePinMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                // Callers set the mode after the constructor, so the layout follows it here.
                mode = value;
                ApplyMode();
            }
        }

        public string OldPassword
        {
            get { return textBoxOld.Text; }
            set { textBoxOld.Text = value; }
        }

        public string NewPassword
        {
            get { return textBoxNew.Text; }
            set { textBoxNew.Text = value; }
        }

        private void ApplyMode()
        {
            // The admin PIN needs no old PIN; the receiver PIN input has only one field, read
            // as OldPassword.
            bool showOld = mode != ChangePinMode.ChangeAdminCode;
            bool showNew = mode != ChangePinMode.InputDeviceCode;
            labelOld.Text = mode == ChangePinMode.InputDeviceCode ? "PIN:" : "Obecny PIN:";
            labelOld.Visible = textBoxOld.Visible = showOld;
            labelNew.Visible = textBoxNew.Visible = showNew;
            labelRepeat.Visible = textBoxRepeat.Visible = showNew;

            // Visible rows are stacked from the top, with the buttons below them.
            int y = 12;
            if (showOld)
            {
                PlaceRow(labelOld, textBoxOld, y);
                y += 26;
            }
            if (showNew)
            {
                PlaceRow(labelNew, textBoxNew, y);
                y += 26;
                PlaceRow(labelRepeat, textBoxRepeat, y);
                y += 26;
            }
            // Example: in ChangeAdminCode only two rows show, so y ends at 12 + 26 + 26 = 64, the
            // buttons move to 71 and the client height becomes 106. With all three rows y ends at
            // 90, giving 97 and 132, which match the designer values.
            buttonOK.Top = buttonCancel.Top = y + 7;
            ClientSize = new Size(ClientSize.Width, y + 42);
        }

        /// <summary>
        /// Each label sits 3 pixels below the top of its text box so that its text lines up with
        /// the text in the box.
        /// </summary>
        private static void PlaceRow(Label label, TextBox textBox, int y)
        {
            label.Top = y + 3;
            textBox.Top = y;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A mismatch keeps the dialog open.
            if (mode != ChangePinMode.InputDeviceCode && textBoxNew.Text != textBoxRepeat.Text)
            {
                if (mode == ChangePinMode.ChangeDeviceCode)
                    MessageBox.Show(Resources.MessageSetPinCodeFailed);
                else
                    MessageBox.Show(Resources.MessageSetPasswordFailed);
                return;
            }
            // buttonOK has no DialogResult of its own, so this line is the only way it closes the
            // modal dialog.
            DialogResult = DialogResult.OK;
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
            labelOld = new Label();
            textBoxOld = new TextBox();
            labelNew = new Label();
            textBoxNew = new TextBox();
            labelRepeat = new Label();
            textBoxRepeat = new TextBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            // 
            // labelOld
            // 
            labelOld.AutoSize = true;
            labelOld.Location = new Point(12, 15);
            labelOld.Name = "labelOld";
            labelOld.Size = new Size(64, 13);
            labelOld.TabIndex = 0;
            labelOld.Text = "Obecny PIN:";
            // 
            // textBoxOld
            // 
            textBoxOld.Location = new Point(120, 12);
            textBoxOld.Name = "textBoxOld";
            textBoxOld.Size = new Size(150, 20);
            textBoxOld.TabIndex = 1;
            textBoxOld.UseSystemPasswordChar = true;
            // 
            // labelNew
            // 
            labelNew.AutoSize = true;
            labelNew.Location = new Point(12, 41);
            labelNew.Name = "labelNew";
            labelNew.Size = new Size(56, 13);
            labelNew.TabIndex = 2;
            labelNew.Text = "Nowy PIN:";
            // 
            // textBoxNew
            // 
            textBoxNew.Location = new Point(120, 38);
            textBoxNew.Name = "textBoxNew";
            textBoxNew.Size = new Size(150, 20);
            textBoxNew.TabIndex = 3;
            textBoxNew.UseSystemPasswordChar = true;
            // 
            // labelRepeat
            // 
            labelRepeat.AutoSize = true;
            labelRepeat.Location = new Point(12, 67);
            labelRepeat.Name = "labelRepeat";
            labelRepeat.Size = new Size(96, 13);
            labelRepeat.TabIndex = 4;
            labelRepeat.Text = "Powtórz nowy PIN:";
            // 
            // textBoxRepeat
            // 
            textBoxRepeat.Location = new Point(120, 64);
            textBoxRepeat.Name = "textBoxRepeat";
            textBoxRepeat.Size = new Size(150, 20);
            textBoxRepeat.TabIndex = 5;
            textBoxRepeat.UseSystemPasswordChar = true;
            // 
            // buttonOK
            // 
            buttonOK.Location = new Point(114, 97);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 6;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(195, 97);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 7;
            buttonCancel.Text = "Anuluj";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ChangePinCodeForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(282, 132);
            Controls.Add(labelOld);
            Controls.Add(textBoxOld);
            Controls.Add(labelNew);
            Controls.Add(textBoxNew);
            Controls.Add(labelRepeat);
            Controls.Add(textBoxRepeat);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ChangePinCodeForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Zmiana PIN-u administratora";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
