namespace RE434Manager
{
    partial class RemoteDeviceRelayConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private RE434Manager.ButtonRelayConfig buttonRelayConfig1;
        private System.Windows.Forms.Panel panelMid;
        private RE434Manager.ButtonRelayConfig buttonRelayConfig4;
        private RE434Manager.ButtonRelayConfig buttonRelayConfig3;
        private RE434Manager.ButtonRelayConfig buttonRelayConfig2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelUserDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.Panel panelExpiry;
        private System.Windows.Forms.DateTimePicker dtpValidFrom;
        private System.Windows.Forms.Panel panelIndex;
        private System.Windows.Forms.TextBox textBoxVisibleIndex;
        private System.Windows.Forms.Label labelVisibleIndex;
        private System.Windows.Forms.ErrorProvider errorProviderDeviceIndex;
        private System.Windows.Forms.Panel panelAccessGroups;
        private System.Windows.Forms.GroupBox groupBoxAccessGroups;
        private System.Windows.Forms.CheckedListBox checkedListBoxAccessGroups;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpValidTo;
        private System.Windows.Forms.CheckBox cbDistinguished;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMid = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelUserDescription = new System.Windows.Forms.Panel();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.panelExpiry = new System.Windows.Forms.Panel();
            this.dtpValidTo = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpValidFrom = new System.Windows.Forms.DateTimePicker();
            this.panelIndex = new System.Windows.Forms.Panel();
            this.textBoxVisibleIndex = new System.Windows.Forms.TextBox();
            this.labelVisibleIndex = new System.Windows.Forms.Label();
            this.errorProviderDeviceIndex = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelAccessGroups = new System.Windows.Forms.Panel();
            this.groupBoxAccessGroups = new System.Windows.Forms.GroupBox();
            this.checkedListBoxAccessGroups = new System.Windows.Forms.CheckedListBox();
            this.buttonRelayConfig4 = new RE434Manager.ButtonRelayConfig();
            this.buttonRelayConfig3 = new RE434Manager.ButtonRelayConfig();
            this.buttonRelayConfig2 = new RE434Manager.ButtonRelayConfig();
            this.buttonRelayConfig1 = new RE434Manager.ButtonRelayConfig();
            this.cbDistinguished = new System.Windows.Forms.CheckBox();
            this.panelMid.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelUserDescription.SuspendLayout();
            this.panelExpiry.SuspendLayout();
            this.panelIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDeviceIndex)).BeginInit();
            this.panelAccessGroups.SuspendLayout();
            this.groupBoxAccessGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMid
            // 
            this.panelMid.Controls.Add(this.buttonRelayConfig4);
            this.panelMid.Controls.Add(this.buttonRelayConfig3);
            this.panelMid.Controls.Add(this.buttonRelayConfig2);
            this.panelMid.Controls.Add(this.buttonRelayConfig1);
            this.panelMid.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMid.Location = new System.Drawing.Point(0, 133);
            this.panelMid.Name = "panelMid";
            this.panelMid.Size = new System.Drawing.Size(378, 89);
            this.panelMid.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.Location = new System.Drawing.Point(3, 6);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "Zapisz";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(300, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Anuluj";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBottom.Location = new System.Drawing.Point(0, 293);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(378, 32);
            this.panelBottom.TabIndex = 4;
            // 
            // panelUserDescription
            // 
            this.panelUserDescription.Controls.Add(this.cbDistinguished);
            this.panelUserDescription.Controls.Add(this.textBoxDescription);
            this.panelUserDescription.Controls.Add(this.textBoxUser);
            this.panelUserDescription.Controls.Add(this.labelDescription);
            this.panelUserDescription.Controls.Add(this.labelUser);
            this.panelUserDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUserDescription.Location = new System.Drawing.Point(0, 0);
            this.panelUserDescription.Name = "panelUserDescription";
            this.panelUserDescription.Size = new System.Drawing.Size(378, 78);
            this.panelUserDescription.TabIndex = 4;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDescription.Location = new System.Drawing.Point(74, 29);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(301, 20);
            this.textBoxDescription.TabIndex = 3;
            // 
            // textBoxUser
            // 
            this.textBoxUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUser.Location = new System.Drawing.Point(74, 3);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(301, 20);
            this.textBoxUser.TabIndex = 2;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(3, 33);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(31, 13);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "Opis:";
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(3, 6);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(65, 13);
            this.labelUser.TabIndex = 0;
            this.labelUser.Text = "Użytkownik:";
            // 
            // panelExpiry
            // 
            this.panelExpiry.Controls.Add(this.dtpValidTo);
            this.panelExpiry.Controls.Add(this.label2);
            this.panelExpiry.Controls.Add(this.label1);
            this.panelExpiry.Controls.Add(this.dtpValidFrom);
            this.panelExpiry.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExpiry.Location = new System.Drawing.Point(0, 108);
            this.panelExpiry.Name = "panelExpiry";
            this.panelExpiry.Size = new System.Drawing.Size(378, 25);
            this.panelExpiry.TabIndex = 4;
            // 
            // dtpValidTo
            // 
            this.dtpValidTo.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpValidTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpValidTo.Location = new System.Drawing.Point(233, 3);
            this.dtpValidTo.MaxDate = new System.DateTime(2044, 1, 1, 0, 0, 0, 0);
            this.dtpValidTo.MinDate = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.dtpValidTo.Name = "dtpValidTo";
            this.dtpValidTo.Size = new System.Drawing.Size(130, 20);
            this.dtpValidTo.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(205, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "do:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Ważny od:";
            // 
            // dtpValidFrom
            // 
            this.dtpValidFrom.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpValidFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpValidFrom.Location = new System.Drawing.Point(67, 3);
            this.dtpValidFrom.MaxDate = new System.DateTime(2044, 1, 1, 0, 0, 0, 0);
            this.dtpValidFrom.MinDate = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.dtpValidFrom.Name = "dtpValidFrom";
            this.dtpValidFrom.Size = new System.Drawing.Size(130, 20);
            this.dtpValidFrom.TabIndex = 1;
            // 
            // panelIndex
            // 
            this.panelIndex.Controls.Add(this.textBoxVisibleIndex);
            this.panelIndex.Controls.Add(this.labelVisibleIndex);
            this.panelIndex.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelIndex.Location = new System.Drawing.Point(0, 78);
            this.panelIndex.Name = "panelIndex";
            this.panelIndex.Size = new System.Drawing.Size(378, 30);
            this.panelIndex.TabIndex = 2;
            // 
            // textBoxVisibleIndex
            // 
            this.errorProviderDeviceIndex.SetError(this.textBoxVisibleIndex, "Podany nr porządkowy jest niepoprawny");
            this.textBoxVisibleIndex.Location = new System.Drawing.Point(87, 4);
            this.textBoxVisibleIndex.Name = "textBoxVisibleIndex";
            this.textBoxVisibleIndex.Size = new System.Drawing.Size(221, 20);
            this.textBoxVisibleIndex.TabIndex = 2;
            this.textBoxVisibleIndex.TextChanged += new System.EventHandler(this.textBoxVisibleIndex_TextChanged);
            // 
            // labelVisibleIndex
            // 
            this.labelVisibleIndex.AutoSize = true;
            this.labelVisibleIndex.Location = new System.Drawing.Point(3, 7);
            this.labelVisibleIndex.Name = "labelVisibleIndex";
            this.labelVisibleIndex.Size = new System.Drawing.Size(78, 13);
            this.labelVisibleIndex.TabIndex = 1;
            this.labelVisibleIndex.Text = "Nr porządkowy";
            // 
            // errorProviderDeviceIndex
            // 
            this.errorProviderDeviceIndex.ContainerControl = this;
            // 
            // panelAccessGroups
            // 
            this.panelAccessGroups.Controls.Add(this.groupBoxAccessGroups);
            this.panelAccessGroups.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAccessGroups.Location = new System.Drawing.Point(0, 222);
            this.panelAccessGroups.Name = "panelAccessGroups";
            this.panelAccessGroups.Size = new System.Drawing.Size(378, 71);
            this.panelAccessGroups.TabIndex = 2;
            // 
            // groupBoxAccessGroups
            // 
            this.groupBoxAccessGroups.Controls.Add(this.checkedListBoxAccessGroups);
            this.groupBoxAccessGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAccessGroups.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAccessGroups.Name = "groupBoxAccessGroups";
            this.groupBoxAccessGroups.Size = new System.Drawing.Size(378, 71);
            this.groupBoxAccessGroups.TabIndex = 0;
            this.groupBoxAccessGroups.TabStop = false;
            this.groupBoxAccessGroups.Text = "Grupy dostępu";
            // 
            // checkedListBoxAccessGroups
            // 
            this.checkedListBoxAccessGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxAccessGroups.FormattingEnabled = true;
            this.checkedListBoxAccessGroups.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.checkedListBoxAccessGroups.Location = new System.Drawing.Point(3, 16);
            this.checkedListBoxAccessGroups.MultiColumn = true;
            this.checkedListBoxAccessGroups.Name = "checkedListBoxAccessGroups";
            this.checkedListBoxAccessGroups.Size = new System.Drawing.Size(372, 52);
            this.checkedListBoxAccessGroups.TabIndex = 0;
            // 
            // buttonRelayConfig4
            // 
            this.buttonRelayConfig4.ButtonConfigByte = ((byte)(0));
            this.buttonRelayConfig4.ButtonGroupName = "Przycisk 4";
            this.buttonRelayConfig4.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonRelayConfig4.Location = new System.Drawing.Point(261, 0);
            this.buttonRelayConfig4.Name = "buttonRelayConfig4";
            this.buttonRelayConfig4.Size = new System.Drawing.Size(87, 89);
            this.buttonRelayConfig4.TabIndex = 3;
            // 
            // buttonRelayConfig3
            // 
            this.buttonRelayConfig3.ButtonConfigByte = ((byte)(0));
            this.buttonRelayConfig3.ButtonGroupName = "Przycisk 3";
            this.buttonRelayConfig3.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonRelayConfig3.Location = new System.Drawing.Point(174, 0);
            this.buttonRelayConfig3.Name = "buttonRelayConfig3";
            this.buttonRelayConfig3.Size = new System.Drawing.Size(87, 89);
            this.buttonRelayConfig3.TabIndex = 2;
            // 
            // buttonRelayConfig2
            // 
            this.buttonRelayConfig2.ButtonConfigByte = ((byte)(0));
            this.buttonRelayConfig2.ButtonGroupName = "Przycisk 2";
            this.buttonRelayConfig2.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonRelayConfig2.Location = new System.Drawing.Point(87, 0);
            this.buttonRelayConfig2.Name = "buttonRelayConfig2";
            this.buttonRelayConfig2.Size = new System.Drawing.Size(87, 89);
            this.buttonRelayConfig2.TabIndex = 1;
            // 
            // buttonRelayConfig1
            // 
            this.buttonRelayConfig1.ButtonConfigByte = ((byte)(0));
            this.buttonRelayConfig1.ButtonGroupName = "Przycisk 1";
            this.buttonRelayConfig1.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonRelayConfig1.Location = new System.Drawing.Point(0, 0);
            this.buttonRelayConfig1.Name = "buttonRelayConfig1";
            this.buttonRelayConfig1.Size = new System.Drawing.Size(87, 89);
            this.buttonRelayConfig1.TabIndex = 0;
            // 
            // cbDistinguished
            // 
            this.cbDistinguished.AutoSize = true;
            this.cbDistinguished.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbDistinguished.Location = new System.Drawing.Point(3, 58);
            this.cbDistinguished.Name = "cbDistinguished";
            this.cbDistinguished.Size = new System.Drawing.Size(87, 17);
            this.cbDistinguished.TabIndex = 4;
            this.cbDistinguished.Text = "Wyróżniony  ";
            this.cbDistinguished.UseVisualStyleBackColor = true;
            // 
            // RemoteDeviceRelayConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(378, 323);
            this.ControlBox = false;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelAccessGroups);
            this.Controls.Add(this.panelMid);
            this.Controls.Add(this.panelExpiry);
            this.Controls.Add(this.panelIndex);
            this.Controls.Add(this.panelUserDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(354, 145);
            this.Name = "RemoteDeviceRelayConfig";
            this.ShowInTaskbar = false;
            this.Text = "Konfiguracja przycisków";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RemoteDeviceRelayConfig_KeyPress);
            this.panelMid.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelUserDescription.ResumeLayout(false);
            this.panelUserDescription.PerformLayout();
            this.panelExpiry.ResumeLayout(false);
            this.panelExpiry.PerformLayout();
            this.panelIndex.ResumeLayout(false);
            this.panelIndex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDeviceIndex)).EndInit();
            this.panelAccessGroups.ResumeLayout(false);
            this.groupBoxAccessGroups.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
