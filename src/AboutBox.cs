/*
 * Shows a fixed-size about dialog with a logo, the product name and the version of the assembly
 * that holds this class. The constructor builds the controls first and only then fills both
 * labels, so the designer's empty labels are never shown. The single button is both the accept and
 * the cancel button, so Enter, Escape and a click all close the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RE434Manager.Properties;

namespace RE434Manager
{
    public class AboutBox : Form
    {
        private IContainer components;
        private PictureBox pictureBoxLogo;
        private Label labelProductName;
        private Label labelVersion;
        private Button buttonOK;

        public AboutBox()
        {
            InitializeComponent();
            // Name and version come from this assembly, not from the process entry point.
            Assembly assembly = typeof(AboutBox).Assembly;
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            // When the assembly carries no product attribute, its simple assembly name is shown
            // instead.
            labelProductName.Text = product != null ? product.Product : assembly.GetName().Name;
            // The assembly version always has four parts, so an assembly marked 1.2 shows as
            // 1.2.0.0.
            labelVersion.Text = string.Format("Wersja {0}", assembly.GetName().Version);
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
            pictureBoxLogo = new PictureBox();
            labelProductName = new Label();
            labelVersion = new Label();
            buttonOK = new Button();
            ((ISupportInitialize)pictureBoxLogo).BeginInit();
            SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.Image = Resources.Logo02_color;
            pictureBoxLogo.Location = new Point(12, 12);
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Size(96, 96);
            pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxLogo.TabIndex = 0;
            pictureBoxLogo.TabStop = false;
            // 
            // labelProductName
            // 
            labelProductName.AutoSize = true;
            labelProductName.Font = new Font(Font, FontStyle.Bold);
            labelProductName.Location = new Point(120, 20);
            labelProductName.Name = "labelProductName";
            labelProductName.Size = new Size(90, 13);
            labelProductName.TabIndex = 1;
            // 
            // labelVersion
            // 
            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(120, 44);
            labelVersion.Name = "labelVersion";
            labelVersion.Size = new Size(90, 13);
            labelVersion.TabIndex = 2;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(197, 85);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonOK;
            ClientSize = new Size(284, 120);
            Controls.Add(pictureBoxLogo);
            Controls.Add(labelProductName);
            Controls.Add(labelVersion);
            Controls.Add(buttonOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBox";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "O programie";
            ((ISupportInitialize)pictureBoxLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
