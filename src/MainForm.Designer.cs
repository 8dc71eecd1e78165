namespace RE434Manager
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.IO.Ports.SerialPort serialPort1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage devicesTabPage;
		private System.Windows.Forms.DataGridView dataGridViewDevices;
		private System.Windows.Forms.TabPage eventsTabPage;
		private System.Windows.Forms.DataGridView dataGridViewEvents;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem eventsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem kanałyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
		private System.Windows.Forms.GroupBox deviceStatusGroupBox;
		private System.Windows.Forms.Button buttonReadDeviceStatus;
		private System.Windows.Forms.Button buttonWriteDeviceStatus;
		private System.Windows.Forms.GroupBox groupBoxRelayConfig;
		private System.Windows.Forms.Button buttonErase;
		private System.Windows.Forms.Button buttonPairDevices;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripDevices;
		private System.Windows.Forms.ToolStripMenuItem removeSelectedDevicesMi;
		private System.Windows.Forms.ToolStripMenuItem viewEventForDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem writeDevicesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.GroupBox virtualRemoteGroupBox;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelMid;
		private System.Windows.Forms.RichTextBox richTextBoxLog;
		private System.Windows.Forms.ToolStripMenuItem configureDeviceButtonsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private RelayConfigControl relayConfigControl2;
		private RelayConfigControl relayConfigControl1;
		private RelayConfigControl relayConfigControl3;
		private RelayConfigControl relayConfigControl4;
		private System.Windows.Forms.Button buttonBreakCurrentAction;
		private UI.Components.FoldableGroupBox groupBoxInne;
		private System.Windows.Forms.Button buttonClearEventMemory;
		private System.Windows.Forms.Button buttonGetEvents;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.ToolStripMenuItem removeDevicesOnlyFromListToolStripMenuItem;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBoxLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem selectModifiedToolStripMenuItem;
		private System.Windows.Forms.Panel panelHeading;
		private System.Windows.Forms.TextBox textBoxHeading;
		private System.Windows.Forms.Label labelHeading;
		private System.Windows.Forms.ToolStripMenuItem grupyDostępuToolStripMenuItem;
		private System.Windows.Forms.DataGridViewTextBoxColumn EventID;
		private System.Windows.Forms.DataGridViewTextBoxColumn Time;
		private System.Windows.Forms.DataGridViewTextBoxColumn User;
		private System.Windows.Forms.DataGridViewTextBoxColumn Event;
		private System.Windows.Forms.DataGridViewTextBoxColumn Serial;
		private System.Windows.Forms.DataGridViewTextBoxColumn NrPorzadkowy;
		private System.Windows.Forms.Button buttonChangeAdminMode;
		private System.Windows.Forms.Button buttonChangePIN;
		private System.Windows.Forms.Button buttonChangeDeviceCode;
        private System.Windows.Forms.Timer autoSaveTimer;
		private UI.Components.FoldableGroupBox groupBoxFilter;
		private UI.Filters.FilterUser eventFilter1;
        private System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setAsMasterMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private UI.Components.VirtualRemote virtualRemote1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem copySelectedDevicesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteSelectedDevicesMenuItem;
		private System.ComponentModel.BackgroundWorker bwMainForm;
		private System.Windows.Forms.ToolStripMenuItem importDTMToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem replaceRemoteToolStripMenuItem;
		private System.Windows.Forms.DataGridViewTextBoxColumn Nr;
		private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
		private System.Windows.Forms.DataGridViewTextBoxColumn AdditionalInfo;
		private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn Button1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Button2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Button3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Button4;
		private System.Windows.Forms.DataGridViewTextBoxColumn AssignedGroups;
		private System.Windows.Forms.ToolStripMenuItem wszystkoToolStripMenuItem;
		private UI.Components.FoldableGroupBox foldableGroupBoxPiloty;
		private System.Windows.Forms.Button buttonEndLearnDevice;
		private System.Windows.Forms.Button buttonLearnDevice;
		private UI.Components.FoldableGroupBox foldableGroupBoxCzas;
		private System.Windows.Forms.Button buttonClearTime;
		private System.Windows.Forms.Button buttonGetTime;
		private System.Windows.Forms.Button buttonSetTime;
        private System.Windows.Forms.ToolStripMenuItem konfiguracjaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem kalibracjaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem odczytajKalibracjęToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zapiszKalibracjęToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zerujKalibracjęToolStripMenuItem;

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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.devicesTabPage = new System.Windows.Forms.TabPage();
			this.dataGridViewDevices = new System.Windows.Forms.DataGridView();
			this.Nr = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AdditionalInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Button1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Button2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Button3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Button4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AssignedGroups = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStripDevices = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.configureDeviceButtonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeSelectedDevicesMi = new System.Windows.Forms.ToolStripMenuItem();
			this.removeDevicesOnlyFromListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.writeDevicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.replaceRemoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.setAsMasterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewEventForDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.copySelectedDevicesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteSelectedDevicesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.selectModifiedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.eventsTabPage = new System.Windows.Forms.TabPage();
			this.dataGridViewEvents = new System.Windows.Forms.DataGridView();
			this.EventID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.User = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Event = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Serial = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NrPorzadkowy = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.grupyDostępuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importDTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.usersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.eventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kanałyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.konfiguracjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kalibracjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.odczytajKalibracjęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zapiszKalibracjęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zerujKalibracjęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceStatusGroupBox = new System.Windows.Forms.GroupBox();
			this.buttonGetEvents = new System.Windows.Forms.Button();
			this.buttonBreakCurrentAction = new System.Windows.Forms.Button();
			this.buttonClearEventMemory = new System.Windows.Forms.Button();
			this.buttonChangeAdminMode = new System.Windows.Forms.Button();
			this.buttonPairDevices = new System.Windows.Forms.Button();
			this.buttonErase = new System.Windows.Forms.Button();
			this.buttonWriteDeviceStatus = new System.Windows.Forms.Button();
			this.buttonReadDeviceStatus = new System.Windows.Forms.Button();
			this.virtualRemoteGroupBox = new System.Windows.Forms.GroupBox();
			this.virtualRemote1 = new RE434Manager.UI.Components.VirtualRemote();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.groupBoxFilter = new RE434Manager.UI.Components.FoldableGroupBox();
			this.eventFilter1 = new RE434Manager.UI.Filters.FilterUser();
			this.foldableGroupBoxCzas = new RE434Manager.UI.Components.FoldableGroupBox();
			this.buttonClearTime = new System.Windows.Forms.Button();
			this.buttonGetTime = new System.Windows.Forms.Button();
			this.buttonSetTime = new System.Windows.Forms.Button();
			this.foldableGroupBoxPiloty = new RE434Manager.UI.Components.FoldableGroupBox();
			this.buttonEndLearnDevice = new System.Windows.Forms.Button();
			this.buttonLearnDevice = new System.Windows.Forms.Button();
			this.groupBoxInne = new RE434Manager.UI.Components.FoldableGroupBox();
			this.buttonChangeDeviceCode = new System.Windows.Forms.Button();
			this.buttonChangePIN = new System.Windows.Forms.Button();
			this.panelMid = new System.Windows.Forms.Panel();
			this.panelHeading = new System.Windows.Forms.Panel();
			this.textBoxHeading = new System.Windows.Forms.TextBox();
			this.labelHeading = new System.Windows.Forms.Label();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.groupBoxLog = new System.Windows.Forms.GroupBox();
			this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
			this.groupBoxRelayConfig = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.relayConfigControl1 = new RelayConfigControl();
			this.relayConfigControl2 = new RelayConfigControl();
			this.relayConfigControl3 = new RelayConfigControl();
			this.relayConfigControl4 = new RelayConfigControl();
			this.autoSaveTimer = new System.Windows.Forms.Timer(this.components);
			this.bwMainForm = new System.ComponentModel.BackgroundWorker();
			this.tabControl1.SuspendLayout();
			this.devicesTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevices)).BeginInit();
			this.contextMenuStripDevices.SuspendLayout();
			this.eventsTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.deviceStatusGroupBox.SuspendLayout();
			this.virtualRemoteGroupBox.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.groupBoxFilter.SuspendLayout();
			this.foldableGroupBoxCzas.SuspendLayout();
			this.foldableGroupBoxPiloty.SuspendLayout();
			this.groupBoxInne.SuspendLayout();
			this.panelMid.SuspendLayout();
			this.panelHeading.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.groupBoxLog.SuspendLayout();
			this.groupBoxRelayConfig.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// serialPort1
			// 
			this.serialPort1.PortName = "COM2";
			this.serialPort1.StopBits = System.IO.Ports.StopBits.Two;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.devicesTabPage);
			this.tabControl1.Controls.Add(this.eventsTabPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 20);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(863, 543);
			this.tabControl1.TabIndex = 7;
			// 
			// devicesTabPage
			// 
			this.devicesTabPage.Controls.Add(this.dataGridViewDevices);
			this.devicesTabPage.Location = new System.Drawing.Point(4, 22);
			this.devicesTabPage.Name = "devicesTabPage";
			this.devicesTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.devicesTabPage.Size = new System.Drawing.Size(855, 517);
			this.devicesTabPage.TabIndex = 0;
			this.devicesTabPage.Text = "Piloty";
			this.devicesTabPage.UseVisualStyleBackColor = true;
			// 
			// dataGridViewDevices
			// 
			this.dataGridViewDevices.AllowUserToAddRows = false;
			this.dataGridViewDevices.AllowUserToDeleteRows = false;
			this.dataGridViewDevices.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewDevices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Nr,
            this.UserName,
            this.AdditionalInfo,
            this.SerialNumber,
            this.Button1,
            this.Button2,
            this.Button3,
            this.Button4,
            this.AssignedGroups});
			this.dataGridViewDevices.ContextMenuStrip = this.contextMenuStripDevices;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewDevices.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridViewDevices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewDevices.Location = new System.Drawing.Point(3, 3);
			this.dataGridViewDevices.Name = "dataGridViewDevices";
			this.dataGridViewDevices.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewDevices.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridViewDevices.RowHeadersVisible = false;
			this.dataGridViewDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewDevices.Size = new System.Drawing.Size(849, 511);
			this.dataGridViewDevices.TabIndex = 0;
			this.dataGridViewDevices.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDevices_CellDoubleClick);
			this.dataGridViewDevices.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewDevices_CellFormatting);
			this.dataGridViewDevices.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewDevices_DataError);
			this.dataGridViewDevices.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewDevices_KeyDown);
			// 
			// Nr
			// 
			this.Nr.DataPropertyName = "VisibleIndex";
			this.Nr.HeaderText = "Nr porządkowy";
			this.Nr.Name = "Nr";
			this.Nr.ReadOnly = true;
			// 
			// UserName
			// 
			this.UserName.DataPropertyName = "Name";
			this.UserName.HeaderText = "Użytkownik";
			this.UserName.Name = "UserName";
			this.UserName.ReadOnly = true;
			// 
			// AdditionalInfo
			// 
			this.AdditionalInfo.DataPropertyName = "Description";
			this.AdditionalInfo.HeaderText = "Opis";
			this.AdditionalInfo.Name = "AdditionalInfo";
			this.AdditionalInfo.ReadOnly = true;
			// 
			// SerialNumber
			// 
			this.SerialNumber.DataPropertyName = "SerialNumber";
			this.SerialNumber.HeaderText = "Nr pilota";
			this.SerialNumber.Name = "SerialNumber";
			this.SerialNumber.ReadOnly = true;
			// 
			// Button1
			// 
			this.Button1.DataPropertyName = "Button1Config";
			this.Button1.FillWeight = 80F;
			this.Button1.HeaderText = "Przycisk1";
			this.Button1.Name = "Button1";
			this.Button1.ReadOnly = true;
			this.Button1.Width = 80;
			// 
			// Button2
			// 
			this.Button2.DataPropertyName = "Button2Config";
			this.Button2.FillWeight = 80F;
			this.Button2.HeaderText = "Przycisk2";
			this.Button2.Name = "Button2";
			this.Button2.ReadOnly = true;
			this.Button2.Width = 80;
			// 
			// Button3
			// 
			this.Button3.DataPropertyName = "Button3Config";
			this.Button3.FillWeight = 80F;
			this.Button3.HeaderText = "Przycisk3";
			this.Button3.Name = "Button3";
			this.Button3.ReadOnly = true;
			this.Button3.Width = 80;
			// 
			// Button4
			// 
			this.Button4.DataPropertyName = "Button4Config";
			this.Button4.FillWeight = 80F;
			this.Button4.HeaderText = "Przycisk4";
			this.Button4.Name = "Button4";
			this.Button4.ReadOnly = true;
			this.Button4.Width = 80;
			// 
			// AssignedGroups
			// 
			this.AssignedGroups.DataPropertyName = "ConfiguredGroups";
			this.AssignedGroups.FillWeight = 80F;
			this.AssignedGroups.HeaderText = "Grupy";
			this.AssignedGroups.Name = "AssignedGroups";
			this.AssignedGroups.ReadOnly = true;
			this.AssignedGroups.Width = 80;
			// 
			// contextMenuStripDevices
			// 
			this.contextMenuStripDevices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configureDeviceButtonsToolStripMenuItem,
            this.removeSelectedDevicesMi,
            this.removeDevicesOnlyFromListToolStripMenuItem,
            this.writeDevicesToolStripMenuItem,
            this.replaceRemoteToolStripMenuItem,
            this.toolStripSeparator4,
            this.setAsMasterMenuItem,
            this.viewEventForDeviceToolStripMenuItem,
            this.toolStripSeparator5,
            this.copySelectedDevicesMenuItem,
            this.pasteSelectedDevicesMenuItem,
            this.toolStripSeparator6,
            this.selectModifiedToolStripMenuItem});
			this.contextMenuStripDevices.Name = "contextMenuStrip1";
			this.contextMenuStripDevices.Size = new System.Drawing.Size(204, 242);
			this.contextMenuStripDevices.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// configureDeviceButtonsToolStripMenuItem
			// 
			this.configureDeviceButtonsToolStripMenuItem.Name = "configureDeviceButtonsToolStripMenuItem";
			this.configureDeviceButtonsToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
			this.configureDeviceButtonsToolStripMenuItem.Text = "Konfiguracja pilotów";
			this.configureDeviceButtonsToolStripMenuItem.Click += new System.EventHandler(this.configureDeviceButtonsToolStripMenuItem_Click);
			// 
			// removeSelectedDevicesMi
			// 
			this.removeSelectedDevicesMi.Name = "removeSelectedDevicesMi";
			this.removeSelectedDevicesMi.Size = new System.Drawing.Size(203, 22);
			this.removeSelectedDevicesMi.Text = "Usuń piloty";
			this.removeSelectedDevicesMi.Click += new System.EventHandler(this.removeSelectedDeviceToolStripMenuItem_Click);
			// 
			// removeDevicesOnlyFromListToolStripMenuItem
			// 
			this.removeDevicesOnlyFromListToolStripMenuItem.Name = "removeDevicesOnlyFromListToolStripMenuItem";
			this.removeDevicesOnlyFromListToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
			this.removeDevicesOnlyFromListToolStripMenuItem.Text = "Usuń piloty tylko z listy";
			this.removeDevicesOnlyFromListToolStripMenuItem.Click += new System.EventHandler(this.usuńPilotyTylkoZListyToolStripMenuItem_Click);
			// 
			// writeDevicesToolStripMenuItem
			// 
			this.writeDevicesToolStripMenuItem.Name = "writeDevicesToolStripMenuItem";
			this.writeDevicesToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
			this.writeDevicesToolStripMenuItem.Text = "Zapisz piloty";
			this.writeDevicesToolStripMenuItem.Click += new System.EventHandler(this.writeDevicesToolStripMenuItem_Click);
			// 
			// replaceRemoteToolStripMenuItem
			// 
			this.replaceRemoteToolStripMenuItem.Name = "replaceRemoteToolStripMenuItem";
			this.replaceRemoteToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
			this.replaceRemoteToolStripMenuItem.Text = "Zastąp pilota";
			this.replaceRemoteToolStripMenuItem.Click += new System.EventHandler(this.replaceRemoteToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(200, 6);
			// 
			// setAsMasterMenuItem
			// 
			this.setAsMasterMenuItem.Name = "setAsMasterMenuItem";
			this.setAsMasterMenuItem.Size = new System.Drawing.Size(203, 22);
			this.setAsMasterMenuItem.Text = "Ustaw jako master";
			this.setAsMasterMenuItem.Click += new System.EventHandler(this.setAsMasterMenuItem_Click);
			// 
			// viewEventForDeviceToolStripMenuItem
			// 
			this.viewEventForDeviceToolStripMenuItem.Name = "viewEventForDeviceToolStripMenuItem";
			this.viewEventForDeviceToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
			this.viewEventForDeviceToolStripMenuItem.Text = "Zdarzenia dla pilotów";
			this.viewEventForDeviceToolStripMenuItem.Click += new System.EventHandler(this.viewEventForDeviceToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(200, 6);
			// 
			// copySelectedDevicesMenuItem
			// 
			this.copySelectedDevicesMenuItem.Name = "copySelectedDevicesMenuItem";
			this.copySelectedDevicesMenuItem.Size = new System.Drawing.Size(203, 22);
			this.copySelectedDevicesMenuItem.Text = "Kopiuj piloty";
			this.copySelectedDevicesMenuItem.Click += new System.EventHandler(this.copySelectedDevicesMenuItem_Click);
			// 
			// pasteSelectedDevicesMenuItem
			// 
			this.pasteSelectedDevicesMenuItem.Name = "pasteSelectedDevicesMenuItem";
			this.pasteSelectedDevicesMenuItem.Size = new System.Drawing.Size(203, 22);
			this.pasteSelectedDevicesMenuItem.Text = "Wklej piloty";
			this.pasteSelectedDevicesMenuItem.Click += new System.EventHandler(this.pasteSelectedDevicesMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(200, 6);
			// 
			// selectModifiedToolStripMenuItem
			// 
			this.selectModifiedToolStripMenuItem.Name = "selectModifiedToolStripMenuItem";
			this.selectModifiedToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
			this.selectModifiedToolStripMenuItem.Text = "Zaznacz zmodyfikowane";
			this.selectModifiedToolStripMenuItem.Click += new System.EventHandler(this.zaznaczZmodyfikowaneToolStripMenuItem_Click);
			// 
			// eventsTabPage
			// 
			this.eventsTabPage.Controls.Add(this.dataGridViewEvents);
			this.eventsTabPage.Location = new System.Drawing.Point(4, 22);
			this.eventsTabPage.Name = "eventsTabPage";
			this.eventsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.eventsTabPage.Size = new System.Drawing.Size(855, 517);
			this.eventsTabPage.TabIndex = 1;
			this.eventsTabPage.Text = "Zdarzenia";
			this.eventsTabPage.UseVisualStyleBackColor = true;
			// 
			// dataGridViewEvents
			// 
			this.dataGridViewEvents.AllowUserToAddRows = false;
			this.dataGridViewEvents.AllowUserToDeleteRows = false;
			this.dataGridViewEvents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewEvents.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridViewEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EventID,
            this.Time,
            this.User,
            this.Event,
            this.Serial,
            this.NrPorzadkowy});
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewEvents.DefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridViewEvents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewEvents.Location = new System.Drawing.Point(3, 3);
			this.dataGridViewEvents.Name = "dataGridViewEvents";
			this.dataGridViewEvents.ReadOnly = true;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewEvents.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.dataGridViewEvents.RowHeadersVisible = false;
			this.dataGridViewEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewEvents.Size = new System.Drawing.Size(849, 511);
			this.dataGridViewEvents.TabIndex = 0;
			this.dataGridViewEvents.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewEvents_CellFormatting);
			this.dataGridViewEvents.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewEvents_RowsAdded);
			// 
			// EventID
			// 
			this.EventID.DataPropertyName = "EventNumber";
			this.EventID.HeaderText = "ID zdarzenia";
			this.EventID.Name = "EventID";
			this.EventID.ReadOnly = true;
			this.EventID.Width = 84;
			// 
			// Time
			// 
			this.Time.DataPropertyName = "EventTimeString";
			this.Time.HeaderText = "Data";
			this.Time.Name = "Time";
			this.Time.ReadOnly = true;
			this.Time.Width = 55;
			// 
			// User
			// 
			this.User.DataPropertyName = "UserName";
			this.User.HeaderText = "Użytkownik";
			this.User.Name = "User";
			this.User.ReadOnly = true;
			this.User.Width = 87;
			// 
			// Event
			// 
			this.Event.DataPropertyName = "StartedRelaysText";
			this.Event.HeaderText = "Typ zdarzenia";
			this.Event.Name = "Event";
			this.Event.ReadOnly = true;
			this.Event.Width = 90;
			// 
			// Serial
			// 
			this.Serial.DataPropertyName = "DeviceSerialNumber";
			this.Serial.HeaderText = "Nr pilota";
			this.Serial.Name = "Serial";
			this.Serial.ReadOnly = true;
			this.Serial.Width = 66;
			// 
			// NrPorzadkowy
			// 
			this.NrPorzadkowy.DataPropertyName = "DeviceIndex";
			this.NrPorzadkowy.HeaderText = "Nr porządkowy";
			this.NrPorzadkowy.Name = "NrPorzadkowy";
			this.NrPorzadkowy.ReadOnly = true;
			this.NrPorzadkowy.Width = 95;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.kalibracjaToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1026, 24);
			this.menuStrip1.TabIndex = 8;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem,
            this.grupyDostępuToolStripMenuItem,
            this.toolStripSeparator2,
            this.openProjectToolStripMenuItem,
            this.saveProjectToolStripMenuItem,
            this.importDTMToolStripMenuItem,
            this.toolStripSeparator3,
            this.printToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
			this.fileToolStripMenuItem.Text = "Plik";
			// 
			// preferencesToolStripMenuItem
			// 
			this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
			this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.preferencesToolStripMenuItem.Text = "Ustawienia";
			this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
			// 
			// grupyDostępuToolStripMenuItem
			// 
			this.grupyDostępuToolStripMenuItem.Name = "grupyDostępuToolStripMenuItem";
			this.grupyDostępuToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.grupyDostępuToolStripMenuItem.Text = "Grupy dostępu";
			this.grupyDostępuToolStripMenuItem.Click += new System.EventHandler(this.grupyDostępuToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
			// 
			// openProjectToolStripMenuItem
			// 
			this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
			this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.openProjectToolStripMenuItem.Text = "Otworz projekt";
			this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
			// 
			// saveProjectToolStripMenuItem
			// 
			this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
			this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.saveProjectToolStripMenuItem.Text = "Zapisz projekt";
			this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
			// 
			// importDTMToolStripMenuItem
			// 
			this.importDTMToolStripMenuItem.Name = "importDTMToolStripMenuItem";
			this.importDTMToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.importDTMToolStripMenuItem.Text = "Import DTM";
			this.importDTMToolStripMenuItem.Click += new System.EventHandler(this.importDTMToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
			// 
			// printToolStripMenuItem
			// 
			this.printToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersToolStripMenuItem,
            this.eventsToolStripMenuItem,
            this.kanałyToolStripMenuItem,
            this.konfiguracjaToolStripMenuItem,
            this.wszystkoToolStripMenuItem});
			this.printToolStripMenuItem.Name = "printToolStripMenuItem";
			this.printToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.printToolStripMenuItem.Text = "Drukuj";
			// 
			// usersToolStripMenuItem
			// 
			this.usersToolStripMenuItem.Name = "usersToolStripMenuItem";
			this.usersToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.usersToolStripMenuItem.Text = "Piloty";
			this.usersToolStripMenuItem.Click += new System.EventHandler(this.usersToolStripMenuItem_Click);
			// 
			// eventsToolStripMenuItem
			// 
			this.eventsToolStripMenuItem.Name = "eventsToolStripMenuItem";
			this.eventsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.eventsToolStripMenuItem.Text = "Zdarzenia";
			this.eventsToolStripMenuItem.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
			// 
			// kanałyToolStripMenuItem
			// 
			this.kanałyToolStripMenuItem.Name = "kanałyToolStripMenuItem";
			this.kanałyToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.kanałyToolStripMenuItem.Text = "Kanały";
			this.kanałyToolStripMenuItem.Click += new System.EventHandler(this.kanałyToolStripMenuItem_Click);
			// 
			// konfiguracjaToolStripMenuItem
			// 
			this.konfiguracjaToolStripMenuItem.Name = "konfiguracjaToolStripMenuItem";
			this.konfiguracjaToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.konfiguracjaToolStripMenuItem.Text = "Konfiguracja";
			this.konfiguracjaToolStripMenuItem.Click += new System.EventHandler(this.konfiguracjaToolStripMenuItem_Click);
			// 
			// wszystkoToolStripMenuItem
			// 
			this.wszystkoToolStripMenuItem.Name = "wszystkoToolStripMenuItem";
			this.wszystkoToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.wszystkoToolStripMenuItem.Text = "Wszystko";
			this.wszystkoToolStripMenuItem.Click += new System.EventHandler(this.wszystkoToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.exitToolStripMenuItem.Text = "Wyjście";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// kalibracjaToolStripMenuItem
			// 
			this.kalibracjaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.odczytajKalibracjęToolStripMenuItem,
            this.zapiszKalibracjęToolStripMenuItem,
            this.zerujKalibracjęToolStripMenuItem});
			this.kalibracjaToolStripMenuItem.Name = "kalibracjaToolStripMenuItem";
			this.kalibracjaToolStripMenuItem.Size = new System.Drawing.Size(107, 20);
			this.kalibracjaToolStripMenuItem.Text = "Kalibracja zegara";
			// 
			// odczytajKalibracjęToolStripMenuItem
			// 
			this.odczytajKalibracjęToolStripMenuItem.Name = "odczytajKalibracjęToolStripMenuItem";
			this.odczytajKalibracjęToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.odczytajKalibracjęToolStripMenuItem.Text = "Odczytaj kalibrację";
			this.odczytajKalibracjęToolStripMenuItem.Click += new System.EventHandler(this.odczytajKalibracjęToolStripMenuItem_Click);
			// 
			// zapiszKalibracjęToolStripMenuItem
			// 
			this.zapiszKalibracjęToolStripMenuItem.Name = "zapiszKalibracjęToolStripMenuItem";
			this.zapiszKalibracjęToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.zapiszKalibracjęToolStripMenuItem.Text = "Zapisz kalibrację";
			this.zapiszKalibracjęToolStripMenuItem.Click += new System.EventHandler(this.zapiszKalibracjęToolStripMenuItem_Click);
			// 
			// zerujKalibracjęToolStripMenuItem
			// 
			this.zerujKalibracjęToolStripMenuItem.Name = "zerujKalibracjęToolStripMenuItem";
			this.zerujKalibracjęToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.zerujKalibracjęToolStripMenuItem.Text = "Zeruj kalibrację";
			this.zerujKalibracjęToolStripMenuItem.Click += new System.EventHandler(this.zerujKalibracjęToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
			this.helpToolStripMenuItem.Text = "Pomoc";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.aboutToolStripMenuItem.Text = "O programie";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// deviceStatusGroupBox
			// 
			this.deviceStatusGroupBox.AutoSize = true;
			this.deviceStatusGroupBox.Controls.Add(this.buttonGetEvents);
			this.deviceStatusGroupBox.Controls.Add(this.buttonBreakCurrentAction);
			this.deviceStatusGroupBox.Controls.Add(this.buttonClearEventMemory);
			this.deviceStatusGroupBox.Controls.Add(this.buttonChangeAdminMode);
			this.deviceStatusGroupBox.Controls.Add(this.buttonPairDevices);
			this.deviceStatusGroupBox.Controls.Add(this.buttonErase);
			this.deviceStatusGroupBox.Controls.Add(this.buttonWriteDeviceStatus);
			this.deviceStatusGroupBox.Controls.Add(this.buttonReadDeviceStatus);
			this.deviceStatusGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.deviceStatusGroupBox.Location = new System.Drawing.Point(0, 152);
			this.deviceStatusGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.deviceStatusGroupBox.Name = "deviceStatusGroupBox";
			this.deviceStatusGroupBox.Size = new System.Drawing.Size(163, 244);
			this.deviceStatusGroupBox.TabIndex = 9;
			this.deviceStatusGroupBox.TabStop = false;
			this.deviceStatusGroupBox.Text = "Status urządzenia Veltrano";
			// 
			// buttonGetEvents
			// 
			this.buttonGetEvents.BackColor = System.Drawing.Color.PowderBlue;
			this.buttonGetEvents.Location = new System.Drawing.Point(3, 124);
			this.buttonGetEvents.Margin = new System.Windows.Forms.Padding(0);
			this.buttonGetEvents.Name = "buttonGetEvents";
			this.buttonGetEvents.Size = new System.Drawing.Size(78, 50);
			this.buttonGetEvents.TabIndex = 23;
			this.buttonGetEvents.Text = "Pobierz listę zdarzeń";
			this.buttonGetEvents.UseVisualStyleBackColor = false;
			this.buttonGetEvents.Click += new System.EventHandler(this.buttonGetEvents_Click);
			// 
			// buttonBreakCurrentAction
			// 
			this.buttonBreakCurrentAction.Location = new System.Drawing.Point(3, 178);
			this.buttonBreakCurrentAction.Margin = new System.Windows.Forms.Padding(0);
			this.buttonBreakCurrentAction.Name = "buttonBreakCurrentAction";
			this.buttonBreakCurrentAction.Size = new System.Drawing.Size(78, 50);
			this.buttonBreakCurrentAction.TabIndex = 16;
			this.buttonBreakCurrentAction.Text = "Przerwij obecną komendę";
			this.buttonBreakCurrentAction.UseVisualStyleBackColor = true;
			this.buttonBreakCurrentAction.Click += new System.EventHandler(this.buttonBreakCurrentAction_Click);
			// 
			// buttonClearEventMemory
			// 
			this.buttonClearEventMemory.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClearEventMemory.BackColor = System.Drawing.Color.Brown;
			this.buttonClearEventMemory.Location = new System.Drawing.Point(85, 124);
			this.buttonClearEventMemory.Margin = new System.Windows.Forms.Padding(0);
			this.buttonClearEventMemory.Name = "buttonClearEventMemory";
			this.buttonClearEventMemory.Size = new System.Drawing.Size(78, 50);
			this.buttonClearEventMemory.TabIndex = 21;
			this.buttonClearEventMemory.Text = "Wyczyść listę zdarzeń";
			this.buttonClearEventMemory.UseVisualStyleBackColor = false;
			this.buttonClearEventMemory.Click += new System.EventHandler(this.buttonClearEventLog_Click);
			// 
			// buttonChangeAdminMode
			// 
			this.buttonChangeAdminMode.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonChangeAdminMode.Location = new System.Drawing.Point(85, 16);
			this.buttonChangeAdminMode.Margin = new System.Windows.Forms.Padding(0);
			this.buttonChangeAdminMode.Name = "buttonChangeAdminMode";
			this.buttonChangeAdminMode.Size = new System.Drawing.Size(78, 50);
			this.buttonChangeAdminMode.TabIndex = 15;
			this.buttonChangeAdminMode.Text = "Włącz tryb administr.";
			this.buttonChangeAdminMode.UseVisualStyleBackColor = true;
			this.buttonChangeAdminMode.Click += new System.EventHandler(this.buttonInputPin_Click);
			// 
			// buttonPairDevices
			// 
			this.buttonPairDevices.BackColor = System.Drawing.Color.Khaki;
			this.buttonPairDevices.Location = new System.Drawing.Point(3, 70);
			this.buttonPairDevices.Margin = new System.Windows.Forms.Padding(0);
			this.buttonPairDevices.Name = "buttonPairDevices";
			this.buttonPairDevices.Size = new System.Drawing.Size(78, 50);
			this.buttonPairDevices.TabIndex = 14;
			this.buttonPairDevices.Text = "Paruj urządzenia";
			this.buttonPairDevices.UseVisualStyleBackColor = false;
			this.buttonPairDevices.Click += new System.EventHandler(this.buttonPairDevices_Click);
			// 
			// buttonErase
			// 
			this.buttonErase.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonErase.BackColor = System.Drawing.Color.Crimson;
			this.buttonErase.Location = new System.Drawing.Point(85, 178);
			this.buttonErase.Margin = new System.Windows.Forms.Padding(0);
			this.buttonErase.Name = "buttonErase";
			this.buttonErase.Size = new System.Drawing.Size(78, 50);
			this.buttonErase.TabIndex = 11;
			this.buttonErase.Text = "Wyczyść urządzenie";
			this.buttonErase.UseVisualStyleBackColor = false;
			this.buttonErase.Click += new System.EventHandler(this.buttonErase_Click);
			// 
			// buttonWriteDeviceStatus
			// 
			this.buttonWriteDeviceStatus.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonWriteDeviceStatus.BackColor = System.Drawing.Color.Salmon;
			this.buttonWriteDeviceStatus.Location = new System.Drawing.Point(85, 70);
			this.buttonWriteDeviceStatus.Margin = new System.Windows.Forms.Padding(0);
			this.buttonWriteDeviceStatus.Name = "buttonWriteDeviceStatus";
			this.buttonWriteDeviceStatus.Size = new System.Drawing.Size(78, 50);
			this.buttonWriteDeviceStatus.TabIndex = 8;
			this.buttonWriteDeviceStatus.Text = "Zapisz do urządzenia";
			this.buttonWriteDeviceStatus.UseVisualStyleBackColor = false;
			this.buttonWriteDeviceStatus.Click += new System.EventHandler(this.buttonSetAllDevices_Click);
			// 
			// buttonReadDeviceStatus
			// 
			this.buttonReadDeviceStatus.BackColor = System.Drawing.Color.YellowGreen;
			this.buttonReadDeviceStatus.Location = new System.Drawing.Point(3, 16);
			this.buttonReadDeviceStatus.Margin = new System.Windows.Forms.Padding(0);
			this.buttonReadDeviceStatus.Name = "buttonReadDeviceStatus";
			this.buttonReadDeviceStatus.Size = new System.Drawing.Size(78, 50);
			this.buttonReadDeviceStatus.TabIndex = 10;
			this.buttonReadDeviceStatus.Text = "Czytaj z urządzenia";
			this.buttonReadDeviceStatus.UseVisualStyleBackColor = false;
			this.buttonReadDeviceStatus.Click += new System.EventHandler(this.buttonReadDeviceStatus_Click);
			// 
			// virtualRemoteGroupBox
			// 
			this.virtualRemoteGroupBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.virtualRemoteGroupBox.Controls.Add(this.virtualRemote1);
			this.virtualRemoteGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.virtualRemoteGroupBox.Location = new System.Drawing.Point(0, 0);
			this.virtualRemoteGroupBox.Name = "virtualRemoteGroupBox";
			this.virtualRemoteGroupBox.Size = new System.Drawing.Size(163, 152);
			this.virtualRemoteGroupBox.TabIndex = 10;
			this.virtualRemoteGroupBox.TabStop = false;
			this.virtualRemoteGroupBox.Text = "Wirtualny pilot";
			// 
			// virtualRemote1
			// 
			this.virtualRemote1.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("virtualRemote1.BackgroundImage")));
			this.virtualRemote1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.virtualRemote1.ButtonSettingsVisible = true;
			this.virtualRemote1.Location = new System.Drawing.Point(36, 13);
			this.virtualRemote1.Name = "virtualRemote1";
			this.virtualRemote1.Size = new System.Drawing.Size(87, 133);
			this.virtualRemote1.TabIndex = 11;
			this.virtualRemote1.Button1Pressed += new System.EventHandler(this.buttonRemote1_Click);
			this.virtualRemote1.Button2Pressed += new System.EventHandler(this.buttonRemote2_Click);
			this.virtualRemote1.Button3Pressed += new System.EventHandler(this.buttonRemote3_Click);
			this.virtualRemote1.Button4Pressed += new System.EventHandler(this.buttonRemote4_Click);
			this.virtualRemote1.ButtonSettingsPressed += new System.EventHandler(this.buttonRemoteSettings_Click);
			// 
			// panelLeft
			// 
			this.panelLeft.AutoScroll = true;
			this.panelLeft.Controls.Add(this.groupBoxFilter);
			this.panelLeft.Controls.Add(this.foldableGroupBoxCzas);
			this.panelLeft.Controls.Add(this.foldableGroupBoxPiloty);
			this.panelLeft.Controls.Add(this.groupBoxInne);
			this.panelLeft.Controls.Add(this.deviceStatusGroupBox);
			this.panelLeft.Controls.Add(this.virtualRemoteGroupBox);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 24);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(163, 718);
			this.panelLeft.TabIndex = 13;
			this.panelLeft.SizeChanged += new System.EventHandler(this.panelLeft_SizeChanged);
			// 
			// groupBoxFilter
			// 
			this.groupBoxFilter.Controls.Add(this.eventFilter1);
			this.groupBoxFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxFilter.IsFolded = true;
			this.groupBoxFilter.Location = new System.Drawing.Point(0, 670);
			this.groupBoxFilter.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
			this.groupBoxFilter.Name = "groupBoxFilter";
			this.groupBoxFilter.Size = new System.Drawing.Size(163, 16);
			this.groupBoxFilter.TabIndex = 12;
			this.groupBoxFilter.TabStop = false;
			this.groupBoxFilter.Text = "Filtr";
			this.groupBoxFilter.UnfoldedHeight = 231;
			// 
			// eventFilter1
			// 
			this.eventFilter1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.eventFilter1.Location = new System.Drawing.Point(3, 16);
			this.eventFilter1.Name = "eventFilter1";
			this.eventFilter1.Size = new System.Drawing.Size(157, 0);
			this.eventFilter1.TabIndex = 13;
			this.eventFilter1.FilterChanged += new System.EventHandler(this.eventFilter1_FilterChanged);
			// 
			// foldableGroupBoxCzas
			// 
			this.foldableGroupBoxCzas.Controls.Add(this.buttonClearTime);
			this.foldableGroupBoxCzas.Controls.Add(this.buttonGetTime);
			this.foldableGroupBoxCzas.Controls.Add(this.buttonSetTime);
			this.foldableGroupBoxCzas.Dock = System.Windows.Forms.DockStyle.Top;
			this.foldableGroupBoxCzas.IsFolded = false;
			this.foldableGroupBoxCzas.Location = new System.Drawing.Point(0, 542);
			this.foldableGroupBoxCzas.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
			this.foldableGroupBoxCzas.Name = "foldableGroupBoxCzas";
			this.foldableGroupBoxCzas.Size = new System.Drawing.Size(163, 128);
			this.foldableGroupBoxCzas.TabIndex = 18;
			this.foldableGroupBoxCzas.TabStop = false;
			this.foldableGroupBoxCzas.Text = "Czas";
			this.foldableGroupBoxCzas.UnfoldedHeight = 128;
			// 
			// buttonClearTime
			// 
			this.buttonClearTime.Location = new System.Drawing.Point(3, 70);
			this.buttonClearTime.Margin = new System.Windows.Forms.Padding(0);
			this.buttonClearTime.Name = "buttonClearTime";
			this.buttonClearTime.Size = new System.Drawing.Size(78, 50);
			this.buttonClearTime.TabIndex = 21;
			this.buttonClearTime.Text = "Zeruj czas";
			this.buttonClearTime.UseVisualStyleBackColor = true;
			this.buttonClearTime.Click += new System.EventHandler(this.buttonClearTime_Click);
			// 
			// buttonGetTime
			// 
			this.buttonGetTime.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonGetTime.Location = new System.Drawing.Point(85, 16);
			this.buttonGetTime.Margin = new System.Windows.Forms.Padding(0);
			this.buttonGetTime.Name = "buttonGetTime";
			this.buttonGetTime.Size = new System.Drawing.Size(78, 50);
			this.buttonGetTime.TabIndex = 20;
			this.buttonGetTime.Text = "Pobierz czas";
			this.buttonGetTime.UseVisualStyleBackColor = true;
			this.buttonGetTime.Click += new System.EventHandler(this.buttonGetTime_Click);
			// 
			// buttonSetTime
			// 
			this.buttonSetTime.Location = new System.Drawing.Point(3, 16);
			this.buttonSetTime.Margin = new System.Windows.Forms.Padding(0);
			this.buttonSetTime.Name = "buttonSetTime";
			this.buttonSetTime.Size = new System.Drawing.Size(78, 50);
			this.buttonSetTime.TabIndex = 19;
			this.buttonSetTime.Text = "Ustaw czas";
			this.buttonSetTime.UseVisualStyleBackColor = true;
			this.buttonSetTime.Click += new System.EventHandler(this.buttonSetTime_Click);
			// 
			// foldableGroupBoxPiloty
			// 
			this.foldableGroupBoxPiloty.Controls.Add(this.buttonEndLearnDevice);
			this.foldableGroupBoxPiloty.Controls.Add(this.buttonLearnDevice);
			this.foldableGroupBoxPiloty.Dock = System.Windows.Forms.DockStyle.Top;
			this.foldableGroupBoxPiloty.IsFolded = false;
			this.foldableGroupBoxPiloty.Location = new System.Drawing.Point(0, 469);
			this.foldableGroupBoxPiloty.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
			this.foldableGroupBoxPiloty.Name = "foldableGroupBoxPiloty";
			this.foldableGroupBoxPiloty.Size = new System.Drawing.Size(163, 73);
			this.foldableGroupBoxPiloty.TabIndex = 17;
			this.foldableGroupBoxPiloty.TabStop = false;
			this.foldableGroupBoxPiloty.Text = "Piloty";
			this.foldableGroupBoxPiloty.UnfoldedHeight = 73;
			// 
			// buttonEndLearnDevice
			// 
			this.buttonEndLearnDevice.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEndLearnDevice.BackColor = System.Drawing.Color.DodgerBlue;
			this.buttonEndLearnDevice.Location = new System.Drawing.Point(85, 16);
			this.buttonEndLearnDevice.Margin = new System.Windows.Forms.Padding(0);
			this.buttonEndLearnDevice.Name = "buttonEndLearnDevice";
			this.buttonEndLearnDevice.Size = new System.Drawing.Size(78, 50);
			this.buttonEndLearnDevice.TabIndex = 14;
			this.buttonEndLearnDevice.Text = "Koniec nauki pilotów";
			this.buttonEndLearnDevice.UseVisualStyleBackColor = false;
			this.buttonEndLearnDevice.Click += new System.EventHandler(this.buttonEndLearnDevice_Click);
			// 
			// buttonLearnDevice
			// 
			this.buttonLearnDevice.BackColor = System.Drawing.Color.RoyalBlue;
			this.buttonLearnDevice.Location = new System.Drawing.Point(3, 16);
			this.buttonLearnDevice.Margin = new System.Windows.Forms.Padding(0);
			this.buttonLearnDevice.Name = "buttonLearnDevice";
			this.buttonLearnDevice.Size = new System.Drawing.Size(78, 50);
			this.buttonLearnDevice.TabIndex = 13;
			this.buttonLearnDevice.Text = "Nauka pilotów";
			this.buttonLearnDevice.UseVisualStyleBackColor = false;
			this.buttonLearnDevice.Click += new System.EventHandler(this.buttonLearnDevice_Click);
			// 
			// groupBoxInne
			// 
			this.groupBoxInne.Controls.Add(this.buttonChangeDeviceCode);
			this.groupBoxInne.Controls.Add(this.buttonChangePIN);
			this.groupBoxInne.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxInne.IsFolded = false;
			this.groupBoxInne.Location = new System.Drawing.Point(0, 396);
			this.groupBoxInne.Margin = new System.Windows.Forms.Padding(3, 50, 3, 10);
			this.groupBoxInne.Name = "groupBoxInne";
			this.groupBoxInne.Size = new System.Drawing.Size(163, 73);
			this.groupBoxInne.TabIndex = 11;
			this.groupBoxInne.TabStop = false;
			this.groupBoxInne.Text = "Inne";
			this.groupBoxInne.UnfoldedHeight = 73;
			// 
			// buttonChangeDeviceCode
			// 
			this.buttonChangeDeviceCode.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonChangeDeviceCode.Location = new System.Drawing.Point(85, 16);
			this.buttonChangeDeviceCode.Margin = new System.Windows.Forms.Padding(0);
			this.buttonChangeDeviceCode.Name = "buttonChangeDeviceCode";
			this.buttonChangeDeviceCode.Size = new System.Drawing.Size(78, 50);
			this.buttonChangeDeviceCode.TabIndex = 23;
			this.buttonChangeDeviceCode.Text = "PIN blokady przycisków";
			this.buttonChangeDeviceCode.UseVisualStyleBackColor = true;
			this.buttonChangeDeviceCode.Click += new System.EventHandler(this.buttonChangeDeviceCode_Click);
			// 
			// buttonChangePIN
			// 
			this.buttonChangePIN.Location = new System.Drawing.Point(3, 16);
			this.buttonChangePIN.Margin = new System.Windows.Forms.Padding(0);
			this.buttonChangePIN.Name = "buttonChangePIN";
			this.buttonChangePIN.Size = new System.Drawing.Size(78, 50);
			this.buttonChangePIN.TabIndex = 14;
			this.buttonChangePIN.Text = "Zmien hasło administr.";
			this.buttonChangePIN.UseVisualStyleBackColor = true;
			this.buttonChangePIN.Click += new System.EventHandler(this.buttonChangePIN_Click);
			// 
			// panelMid
			// 
			this.panelMid.Controls.Add(this.tabControl1);
			this.panelMid.Controls.Add(this.panelHeading);
			this.panelMid.Controls.Add(this.panelBottom);
			this.panelMid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMid.Location = new System.Drawing.Point(163, 24);
			this.panelMid.Name = "panelMid";
			this.panelMid.Size = new System.Drawing.Size(863, 718);
			this.panelMid.TabIndex = 1;
			// 
			// panelHeading
			// 
			this.panelHeading.Controls.Add(this.textBoxHeading);
			this.panelHeading.Controls.Add(this.labelHeading);
			this.panelHeading.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeading.Location = new System.Drawing.Point(0, 0);
			this.panelHeading.Name = "panelHeading";
			this.panelHeading.Size = new System.Drawing.Size(863, 20);
			this.panelHeading.TabIndex = 1;
			// 
			// textBoxHeading
			// 
			this.textBoxHeading.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxHeading.Location = new System.Drawing.Point(97, 0);
			this.textBoxHeading.Name = "textBoxHeading";
			this.textBoxHeading.ReadOnly = true;
			this.textBoxHeading.Size = new System.Drawing.Size(766, 20);
			this.textBoxHeading.TabIndex = 1;
			// 
			// labelHeading
			// 
			this.labelHeading.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelHeading.Location = new System.Drawing.Point(0, 0);
			this.labelHeading.Name = "labelHeading";
			this.labelHeading.Size = new System.Drawing.Size(97, 20);
			this.labelHeading.TabIndex = 0;
			this.labelHeading.Text = "Nazwa projektu:";
			this.labelHeading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.groupBoxLog);
			this.panelBottom.Controls.Add(this.groupBoxRelayConfig);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 563);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(863, 155);
			this.panelBottom.TabIndex = 1;
			// 
			// groupBoxLog
			// 
			this.groupBoxLog.Controls.Add(this.richTextBoxLog);
			this.groupBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxLog.Location = new System.Drawing.Point(325, 0);
			this.groupBoxLog.Name = "groupBoxLog";
			this.groupBoxLog.Size = new System.Drawing.Size(538, 155);
			this.groupBoxLog.TabIndex = 14;
			this.groupBoxLog.TabStop = false;
			this.groupBoxLog.Text = "Log";
			// 
			// richTextBoxLog
			// 
			this.richTextBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBoxLog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.richTextBoxLog.Location = new System.Drawing.Point(3, 16);
			this.richTextBoxLog.Name = "richTextBoxLog";
			this.richTextBoxLog.ReadOnly = true;
			this.richTextBoxLog.Size = new System.Drawing.Size(532, 136);
			this.richTextBoxLog.TabIndex = 7;
			this.richTextBoxLog.Text = "";
			// 
			// groupBoxRelayConfig
			// 
			this.groupBoxRelayConfig.Controls.Add(this.tableLayoutPanel1);
			this.groupBoxRelayConfig.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxRelayConfig.Location = new System.Drawing.Point(0, 0);
			this.groupBoxRelayConfig.Name = "groupBoxRelayConfig";
			this.groupBoxRelayConfig.Size = new System.Drawing.Size(325, 155);
			this.groupBoxRelayConfig.TabIndex = 13;
			this.groupBoxRelayConfig.TabStop = false;
			this.groupBoxRelayConfig.Text = "Konfiguracja wyjść";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.relayConfigControl1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.relayConfigControl2, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.relayConfigControl3, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.relayConfigControl4, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(319, 136);
			this.tableLayoutPanel1.TabIndex = 5;
			// 
			// relayConfigControl1
			// 
			this.relayConfigControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.relayConfigControl1.DisplayName = "Wyjście 1";
			this.relayConfigControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.relayConfigControl1.DoubleClickActivation = false;
			this.relayConfigControl1.Label = "Wyjście 1";
			this.relayConfigControl1.Location = new System.Drawing.Point(3, 3);
			this.relayConfigControl1.Name = "relayConfigControl1";
			this.relayConfigControl1.RelayTime = ((ushort)(6));
			this.relayConfigControl1.Size = new System.Drawing.Size(153, 62);
			this.relayConfigControl1.TabIndex = 1;
			this.relayConfigControl1.ValueChanged += new System.EventHandler(this.relayConfigControl_ValueChanged);
			this.relayConfigControl1.RelayTextChanged += new System.EventHandler(this.relayConfigControl_RelayTextChanged);
			// 
			// relayConfigControl2
			// 
			this.relayConfigControl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.relayConfigControl2.DisplayName = "Wyjście 2";
			this.relayConfigControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.relayConfigControl2.DoubleClickActivation = false;
			this.relayConfigControl2.Label = "Wyjście 2";
			this.relayConfigControl2.Location = new System.Drawing.Point(162, 3);
			this.relayConfigControl2.Name = "relayConfigControl2";
			this.relayConfigControl2.RelayTime = ((ushort)(6));
			this.relayConfigControl2.Size = new System.Drawing.Size(154, 62);
			this.relayConfigControl2.TabIndex = 2;
			this.relayConfigControl2.ValueChanged += new System.EventHandler(this.relayConfigControl_ValueChanged);
			this.relayConfigControl2.RelayTextChanged += new System.EventHandler(this.relayConfigControl_RelayTextChanged);
			// 
			// relayConfigControl3
			// 
			this.relayConfigControl3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.relayConfigControl3.DisplayName = "Wyjście 3";
			this.relayConfigControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.relayConfigControl3.DoubleClickActivation = false;
			this.relayConfigControl3.Label = "Wyjście 3";
			this.relayConfigControl3.Location = new System.Drawing.Point(3, 71);
			this.relayConfigControl3.Name = "relayConfigControl3";
			this.relayConfigControl3.RelayTime = ((ushort)(6));
			this.relayConfigControl3.Size = new System.Drawing.Size(153, 62);
			this.relayConfigControl3.TabIndex = 3;
			this.relayConfigControl3.ValueChanged += new System.EventHandler(this.relayConfigControl_ValueChanged);
			this.relayConfigControl3.RelayTextChanged += new System.EventHandler(this.relayConfigControl_RelayTextChanged);
			// 
			// relayConfigControl4
			// 
			this.relayConfigControl4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.relayConfigControl4.DisplayName = "Wyjście 4";
			this.relayConfigControl4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.relayConfigControl4.DoubleClickActivation = false;
			this.relayConfigControl4.Label = "Wyjście 4";
			this.relayConfigControl4.Location = new System.Drawing.Point(162, 71);
			this.relayConfigControl4.Name = "relayConfigControl4";
			this.relayConfigControl4.RelayTime = ((ushort)(6));
			this.relayConfigControl4.Size = new System.Drawing.Size(154, 62);
			this.relayConfigControl4.TabIndex = 4;
			this.relayConfigControl4.ValueChanged += new System.EventHandler(this.relayConfigControl_ValueChanged);
			this.relayConfigControl4.RelayTextChanged += new System.EventHandler(this.relayConfigControl_RelayTextChanged);
			// 
			// autoSaveTimer
			// 
			this.autoSaveTimer.Enabled = true;
			this.autoSaveTimer.Interval = 600000;
			this.autoSaveTimer.Tick += new System.EventHandler(this.autoSaveTimer_Tick);
			// 
			// bwMainForm
			// 
			this.bwMainForm.WorkerSupportsCancellation = true;
			this.bwMainForm.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwMainForm_DoWork);
			this.bwMainForm.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwMainForm_RunWorkerCompleted);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1026, 742);
			this.Controls.Add(this.panelMid);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RE434 Manager Plus";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.tabControl1.ResumeLayout(false);
			this.devicesTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevices)).EndInit();
			this.contextMenuStripDevices.ResumeLayout(false);
			this.eventsTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.deviceStatusGroupBox.ResumeLayout(false);
			this.virtualRemoteGroupBox.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.panelLeft.PerformLayout();
			this.groupBoxFilter.ResumeLayout(false);
			this.foldableGroupBoxCzas.ResumeLayout(false);
			this.foldableGroupBoxPiloty.ResumeLayout(false);
			this.groupBoxInne.ResumeLayout(false);
			this.panelMid.ResumeLayout(false);
			this.panelHeading.ResumeLayout(false);
			this.panelHeading.PerformLayout();
			this.panelBottom.ResumeLayout(false);
			this.groupBoxLog.ResumeLayout(false);
			this.groupBoxRelayConfig.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
