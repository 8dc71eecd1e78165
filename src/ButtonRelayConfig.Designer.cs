namespace RE434Manager
{
    partial class ButtonRelayConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxRelay4 = new System.Windows.Forms.CheckBox();
            this.checkBoxRelay3 = new System.Windows.Forms.CheckBox();
            this.checkBoxRelay2 = new System.Windows.Forms.CheckBox();
            this.checkBoxRelay1 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxRelay4);
            this.groupBox1.Controls.Add(this.checkBoxRelay3);
            this.groupBox1.Controls.Add(this.checkBoxRelay2);
            this.groupBox1.Controls.Add(this.checkBoxRelay1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(83, 88);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // checkBoxRelay4
            // 
            this.checkBoxRelay4.AutoSize = true;
            this.checkBoxRelay4.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxRelay4.Location = new System.Drawing.Point(3, 67);
            this.checkBoxRelay4.Name = "checkBoxRelay4";
            this.checkBoxRelay4.Size = new System.Drawing.Size(77, 17);
            this.checkBoxRelay4.TabIndex = 3;
            this.checkBoxRelay4.Text = "Relay4";
            this.checkBoxRelay4.UseVisualStyleBackColor = true;
            // 
            // checkBoxRelay3
            // 
            this.checkBoxRelay3.AutoSize = true;
            this.checkBoxRelay3.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxRelay3.Location = new System.Drawing.Point(3, 50);
            this.checkBoxRelay3.Name = "checkBoxRelay3";
            this.checkBoxRelay3.Size = new System.Drawing.Size(77, 17);
            this.checkBoxRelay3.TabIndex = 2;
            this.checkBoxRelay3.Text = "Relay3";
            this.checkBoxRelay3.UseVisualStyleBackColor = true;
            // 
            // checkBoxRelay2
            // 
            this.checkBoxRelay2.AutoSize = true;
            this.checkBoxRelay2.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxRelay2.Location = new System.Drawing.Point(3, 33);
            this.checkBoxRelay2.Name = "checkBoxRelay2";
            this.checkBoxRelay2.Size = new System.Drawing.Size(77, 17);
            this.checkBoxRelay2.TabIndex = 1;
            this.checkBoxRelay2.Text = "Relay2";
            this.checkBoxRelay2.UseVisualStyleBackColor = true;
            // 
            // checkBoxRelay1
            // 
            this.checkBoxRelay1.AutoSize = true;
            this.checkBoxRelay1.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxRelay1.Location = new System.Drawing.Point(3, 16);
            this.checkBoxRelay1.Name = "checkBoxRelay1";
            this.checkBoxRelay1.Size = new System.Drawing.Size(77, 17);
            this.checkBoxRelay1.TabIndex = 0;
            this.checkBoxRelay1.Text = "Relay1";
            this.checkBoxRelay1.UseVisualStyleBackColor = true;
            // 
            // ButtonRelayConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ButtonRelayConfig";
            this.Size = new System.Drawing.Size(83, 88);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxRelay4;
        private System.Windows.Forms.CheckBox checkBoxRelay3;
        private System.Windows.Forms.CheckBox checkBoxRelay2;
        private System.Windows.Forms.CheckBox checkBoxRelay1;
    }
}
