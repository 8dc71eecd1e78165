/*
 * Main window for managing the receiver. It binds the current project's remotes and event log to
 * two grids and turns button, menu and grid actions into calls on a CommandManager that talks to
 * the receiver over the serial port. On load, the project list dialog runs first; then the
 * CommandManager is built and its progress, device-event and busy events are hooked up. Those
 * events are handed back to the UI thread with Invoke or BeginInvoke. Device operations are
 * wrapped in SetButtonsEnabled(false) and SetButtonsEnabled(true), and the admin flag decides
 * which controls are shown. Missing events are fetched on a BackgroundWorker that passes its
 * result back through _tempEventList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using RE434Manager.Logic;
using RE434Manager.Logic.ProjectManagement;
using RE434Manager.Logic.Logger;
using RE434Manager.UI;
using RE434Manager.UI.Reports;
using RE434Manager.Properties;
using System.Diagnostics;
using RE434Manager.UI.Filters;
using RE434Manager.Logic.Clipboard;

namespace RE434Manager
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Signature shared by the progress report handler, AppendToLog and the CommandManager's
        /// ProgressReportEvent, so one delegate type carries log text from the command layer to the
        /// log box.
        /// </summary>
        public delegate void StringDelegate(string text);
        /// <summary>
        /// Used with Invoke so that bwMainForm.RunWorkerAsync is started on the UI thread even when
        /// RunGetEventWorker is reached from a device event.
        /// </summary>
        public delegate void VoidDelegate();

        /// <summary>
        /// Created in MainForm_Load after the first project is chosen, so handlers that use it
        /// depend on Load having completed.
        /// </summary>
        private CommandManager _commandManager;
        /// <summary>
        /// Mirrors the state last applied by SetAdminMode; it also gates grid double-click editing
        /// and the Ctrl+C and Ctrl+V shortcuts.
        /// </summary>
        private bool _adminModeOn;
        /// <summary>
        /// Set to the inverse of the enabled flag each time SetButtonsEnabled runs, so it is true
        /// while a device action holds the buttons disabled.
        /// </summary>
        private bool _actionActive;
        /// <summary>
        /// Built once in the constructor around AppendToLog, so BeginInvoke calls from other
        /// threads reuse the same delegate instance.
        /// </summary>
        private StringDelegate _reportDelegate;
        /// <summary>
        /// Written by bwMainForm_DoWork on the worker thread and read by
        /// bwMainForm_RunWorkerCompleted; a null value means nothing is merged into the log.
        /// </summary>
        List<RemoteDeviceEvent> _tempEventList;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MainForm class.
        /// </summary>
        public MainForm()
        {
            // The designer must build the grids before their properties are changed below.
            InitializeComponent();

            // Turning off auto-generation before InitializeDeviceStatus assigns the DataSource
            // keeps the grids to the designer's columns. Otherwise every public property of the
            // bound items would get its own column.
            this.dataGridViewDevices.AutoGenerateColumns = false;
            this.dataGridViewEvents.AutoGenerateColumns = false;

            // The delegate is reused by BeginInvoke in the progress and unhandled-exception
            // handlers.
            _reportDelegate = new StringDelegate(this.AppendToLog);

            // Exceptions on the UI thread are routed to Application_ThreadException, and
            // exceptions from other threads reach CurrentDomain_UnhandledException. Both are
            // logged and shown in the log box.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }



        #endregion

        #region Private Methods
        /// <summary>
        /// Handles a new event pushed by the receiver. The two ids are the lowest and highest event
        /// numbers the receiver now holds, and they are stored in MemoryStatus for later gap
        /// checks.
        /// </summary>
        void commandManager_DeviceEvent(RemoteDeviceEvent devEvent, uint lowEventId, uint highEventId)
        {
            // The event log list is the DataSource of dataGridViewEvents, so the add runs on the
            // UI thread through Invoke, which waits until the row is in place. The rest of this
            // method continues on the calling thread.
            Invoke(new CommandManager.DeviceEventDelegate(ProjectManager.CurrentProject.EventLog.AddEvent), devEvent);
            // The event log is saved after every received event, not only when the project is
            // saved.
            ProjectManager.SaveEventLog();
            ProjectManager.CurrentProject.DeviceConfiguration.MemoryStatus.LowestEventId = lowEventId;
            ProjectManager.CurrentProject.DeviceConfiguration.MemoryStatus.HighestEventId = highEventId;
            // Optional feedback controlled by the preferences dialog.
            if (ApplicationConfig.Instance.PlaySoundOnEvent)
            {
                System.Media.SystemSounds.Asterisk.Play();
            }
            // When enabled, each pushed event may also trigger a background fetch of events that
            // are missing from the local log.
            if (ApplicationConfig.Instance.RetrieveMissingEvents)
            {
                RunGetEventWorker();
            }
        }

        /// <summary>
        /// May be raised from the communication side. BeginInvoke queues AppendToLog on the UI
        /// thread without waiting, so reporting progress does not block the command that reports
        /// it.
        /// </summary>
        private void commandManager_ProgressReportEvent(string text)
        {
            BeginInvoke(_reportDelegate, text);
        }

        /// <summary>
        /// Copies the project's relay settings into the four relay controls: time, display name and
        /// the double-click flag.
        /// </summary>
        private void InitializeRelaysControls()
        {
            // Each control shows the stored function or time of its relay; the designer default of
            // 6 is overwritten here.
            relayConfigControl1.RelayTime = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayFunction(Relay.Relay1);
            relayConfigControl2.RelayTime = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayFunction(Relay.Relay2);
            relayConfigControl3.RelayTime = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayFunction(Relay.Relay3);
            relayConfigControl4.RelayTime = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayFunction(Relay.Relay4);
            relayConfigControl1.DisplayName = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay1);
            relayConfigControl2.DisplayName = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay2);
            relayConfigControl3.DisplayName = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay3);
            relayConfigControl4.DisplayName = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay4);
            // Bits 0 to 3 of AdditionalDeviceConfig belong to relays 1 to 4, and a clear bit means
            // double-click activation. For example, a value of 0x05 gives relays 1 and 3 no
            // double-click and relays 2 and 4 double-click. relayConfigControl_ValueChanged writes
            // the same bits back.
            relayConfigControl1.DoubleClickActivation =
                (ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig & 0x01) == 0x00;
            relayConfigControl2.DoubleClickActivation =
                (ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig & 0x02) == 0x00;
            relayConfigControl3.DoubleClickActivation =
                (ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig & 0x04) == 0x00;
            relayConfigControl4.DoubleClickActivation =
                (ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig & 0x08) == 0x00;
        }

        /// <summary>
        /// Binds the loaded project to the UI. It is called after each project load from
        /// OpenProjectListForm.
        /// </summary>
        private void InitializeDeviceStatus()
        {
            // Binding to the project's own lists means that later changes to Users or Events
            // appear in the grids without rebinding.
            dataGridViewDevices.DataSource = ProjectManager.CurrentProject.DeviceConfiguration.Users;
            dataGridViewEvents.DataSource = ProjectManager.CurrentProject.EventLog.Events;


            InitializeRelaysControls();

            // Shows the project name in the read-only heading box.
            textBoxHeading.Text = ProjectManager.CurrentProject.Name;

            // The filter is reinitialized for each newly loaded project.
            eventFilter1.Initialize();
        }

        /// <summary>
        /// Saves through ProjectManager and reports success in the log. It is used by the menu, the
        /// auto-save timer, closing, erasing and pairing.
        /// </summary>
        private void SaveCurrentProject()
        {
            ProjectManager.SaveProject();
            AppendToLog(Resources.MessageProjectSaved);
        }

        private void OpenProject()
        {

        }

        /// <summary>
        /// Adds a line of the form "local date-time, tab, text" and scrolls so the newest line
        /// stays visible. It touches the RichTextBox directly, so callers from other threads go
        /// through _reportDelegate.
        /// </summary>
        private void AppendToLog(string text)
        {
            richTextBoxLog.AppendText(DateTime.Now.ToString() + "\t" + text);
            richTextBoxLog.AppendText(Environment.NewLine);
            richTextBoxLog.ScrollToCaret();
        }

        /// <summary>
        /// Triggers the given relay mask on the receiver. The call is synchronous, so the buttons
        /// stay disabled until RunRelay returns.
        /// </summary>
        private void RunRelays(int relays)
        {
            SetButtonsEnabled(false);
            _commandManager.RunRelay(relays);
            SetButtonsEnabled(true);
        }

        /// <summary>
        /// Enables or disables the controls used for device operations. The groups in panelLeft
        /// other than deviceStatusGroupBox and the virtual remote are left untouched, so for
        /// example buttonEndLearnDevice stays enabled during learning.
        /// </summary>
        private void SetButtonsEnabled(bool enabled)
        {
            _actionActive = !enabled;
            // The break button sits in this group too, so the group's buttons are switched one by
            // one and the group itself stays enabled.
            foreach (Control control in deviceStatusGroupBox.Controls)
                control.Enabled = enabled;
            groupBoxRelayConfig.Enabled = enabled;
            virtualRemoteGroupBox.Enabled = enabled;
            groupBoxRelayConfig.Enabled = enabled;
            // The break button is the only control switched the opposite way: it is usable only
            // while an action is running.
            buttonBreakCurrentAction.Enabled = !enabled;           
        }

        /// <summary>
        /// Returns user selected on the devices grid
        /// </summary>
        private List<RemoteDeviceUser> SelectedUsers
        {
            // Walks every row and keeps the selected ones, so the result follows grid order rather
            // than selection order. It returns a new list each call, so callers may change Users
            // while looping over it.
            get
            {
                List<RemoteDeviceUser> selectedUsers = new List<RemoteDeviceUser>();
                foreach (DataGridViewRow row in dataGridViewDevices.Rows)
                {
                    if (row.Selected)
                    {
                        // Rows are bound to RemoteDeviceUser items through the Users DataSource.
                        selectedUsers.Add((RemoteDeviceUser)row.DataBoundItem);
                    }
                }

                return selectedUsers;
            }
        }

        /// <summary>
        /// Same approach for the events grid. The result feeds EventReport together with
        /// SelectedUsers.
        /// </summary>
        private List<RemoteDeviceEvent> SelectedEvents
        {
            get
            {
                List<RemoteDeviceEvent> selectedEvents = new List<RemoteDeviceEvent>();
                foreach (DataGridViewRow row in dataGridViewEvents.Rows)
                {
                    if (row.Selected)
                    {
                        selectedEvents.Add((RemoteDeviceEvent)row.DataBoundItem);
                    }
                }

                return selectedEvents;
            }
        }

        /// <summary>
        /// Returns User selected in the grid - if multiple or none selected returns null
        /// </summary>
        private RemoteDeviceUser SelectedUser
        {
            // Callers treat null as "no single remote chosen", which makes setAsMaster and
            // replaceRemote do nothing.
            get
            {
                if (dataGridViewDevices.SelectedRows.Count == 1)
                {
                    return (RemoteDeviceUser)dataGridViewDevices.SelectedRows[0].DataBoundItem;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Index of the single selected device row, or -1 when zero or several rows are selected.
        /// </summary>
        private int SelectedRowIndex
        {
            get
            {
                if (dataGridViewDevices.SelectedRows.Count == 1)
                    return dataGridViewDevices.SelectedRows[0].Index;
                else
                    return -1;
            }
        }

        #endregion

        /// <summary>
        /// Shows the preferences dialog. On OK it copies each setting into ApplicationConfig, saves
        /// it, and has the CommandManager reinitialize the COM port so a changed port takes effect
        /// at once.
        /// </summary>
        private void OpenPreferencesForm()
        {
            PreferencesForm preferencesForm = new PreferencesForm(ApplicationConfig.Instance);
            preferencesForm.StartPosition = FormStartPosition.CenterParent;
            if (preferencesForm.ShowDialog(this) == DialogResult.OK)
            {
                ApplicationConfig.Instance.ComPort = preferencesForm.SelectedComPort;
                ApplicationConfig.Instance.OpenReportAfterPrint = preferencesForm.OpenReportAfterSave;
                ApplicationConfig.Instance.PlaySoundOnEvent = preferencesForm.PlaySoundOnEvent;
                ApplicationConfig.Instance.AutoSaveProjectOnClose= preferencesForm.AutoSaveProjectOnClose;
                ApplicationConfig.Instance.RetrieveMissingEvents = preferencesForm.RetrieveMissingEvents;
                ApplicationConfig.Save();
                _commandManager.InitializeComPort();
            }
        }

        /// <summary>
        /// This waits at least 1000 ticks and then for as long as the command manager is busy,
        /// before asking for missing events. This keeps the request from overlapping a transfer
        /// that is still running. The method runs on the background worker, where Common.DoEvents
        /// leaves the window's messages alone.
        /// </summary>
        private List<RemoteDeviceEvent> RetrieveMissingEventsDelayed()
        {
            // TickCount is assumed to be in milliseconds-like ticks. The loop ends only when the
            // 1000 ticks have passed and the command manager is also not busy. For example, if a
            // transfer is still running after the first 1000 ticks, the loop keeps waiting until
            // Busy clears.
            long refTime = Common.TickCount + 1000;
            while (Common.TickCount < refTime || _commandManager.Busy)
            {
                Common.DoEvents();
            }
            // The false argument is passed as is; the returned list, possibly null, becomes
            // _tempEventList.
            return _commandManager.RetrieveMissingEvents(false);
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is not always an Exception, so the cast may give null for the
            // logger, while ToString below still shows the object.
            Logger.Log.Debug("Exception", e.ExceptionObject as Exception);
            // Raised on the thread that failed, so the text goes to the log box on the UI thread.
            BeginInvoke(_reportDelegate, e.ExceptionObject.ToString());
        }

        /// <summary>
        /// Raised on the UI thread, so the message can be appended directly.
        /// </summary>
        private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Logger.Log.Debug("Exception", e.Exception);
            AppendToLog(e.Exception.Message);
        }

        /// <summary>
        /// Startup order: the project list comes first (auto-loading the first project). Then the
        /// serial port is configured and the CommandManager is created and wired.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            OpenProjectListForm(true);

            GC.SuppressFinalize(serialPort1);
            // A configured port name replaces the designer default only when it is non-empty.
            if (!String.IsNullOrEmpty(ApplicationConfig.Instance.ComPort))
                serialPort1.PortName = ApplicationConfig.Instance.ComPort;
            // The CommandManager owns communication through SerialCommunication around
            // serialPort1. All device handlers below go through _commandManager.
            _commandManager = new CommandManager(new SerialCommunication(serialPort1));
            _commandManager.ProgressReportEvent += new StringDelegate(commandManager_ProgressReportEvent);
            _commandManager.DeviceEvent += new CommandManager.DeviceEventReceivedDelegate(commandManager_DeviceEvent);
            _commandManager.BusyChanged += new CommandManager.BoolDelegate(commandManager_BusyChanged);
        }

        /// <summary>
        /// Busy true disables the controls and busy false re-enables them. Invoke runs
        /// SetButtonsEnabled on the UI thread and waits for it.
        /// </summary>
        private void commandManager_BusyChanged(bool value)
        {
            Invoke(new CommandManager.BoolDelegate(SetButtonsEnabled), !value);
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closing goes through MainForm_FormClosing, which asks for confirmation and may save.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the whole device configuration to the receiver.
        /// </summary>
        private void buttonSetAllDevices_Click(object sender, EventArgs e)
        {
            SetButtonsEnabled(false);
            // Modified flags are cleared only when the write succeeds, so after a failed write the
            // changed remotes keep their light blue highlight.
            if (_commandManager.WritesDeviceStatus(ProjectManager.CurrentProject.DeviceConfiguration))
            {
                //reset modified flag for all configured devices
                foreach (RemoteDeviceUser u in ProjectManager.CurrentProject.DeviceConfiguration.Users)
                    u.Modified = false;
                dataGridViewDevices.Refresh();
            }
            // The backup is created whether or not the write succeeded.
            ProjectManager.CreateBackup();
            SetButtonsEnabled(true);
        }

        /// <summary>
        /// Saves the current project first if auto-save on close is enabled, then lets the user
        /// choose another one.
        /// </summary>
        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ApplicationConfig.Instance.AutoSaveProjectOnClose)
            {
                SaveCurrentProject();
                AppendToLog(Resources.MessageProjectSaved);
            }

            OpenProjectListForm();
        }

        /// <summary>
        /// Shows the project chooser and loads the chosen project. Admin mode is switched off
        /// first, so each newly opened project starts in user mode.
        /// </summary>
        private void OpenProjectListForm(bool autoLoadFirstProject = false)
        {
            SetAdminMode(false);
            
            ProjectListForm projectListForm = new ProjectListForm();
            projectListForm.AutoLoadFirstProject = autoLoadFirstProject;
            projectListForm.StartPosition = FormStartPosition.CenterParent;
            // A cancelled dialog leaves the previous project loaded, if there was one.
            if (projectListForm.ShowDialog() == DialogResult.OK)
            {
                ProjectManager.LoadProject(projectListForm.ProjectToLoad);
            }

            // With no project at all, for example when the dialog is cancelled at startup, the
            // window closes. MainForm_FormClosing then skips the exit prompt because
            // CurrentProject is null.
            if (ProjectManager.CurrentProject == null)
            {
                Close();
                return;
            }

            // Rebinds the grids and relay controls to the loaded project and re-enables the
            // buttons.
            InitializeDeviceStatus();
            SetButtonsEnabled(true);
        }

        private void removeSelectedDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedDevices(true);
        }

        /// <summary>
        /// Removes the selected remotes from the project. When sendToDevice is true, each remote is
        /// first removed on the receiver and is dropped from the list only if that succeeds.
        /// Otherwise it is removed from the list only.
        /// </summary>
        private void RemoveSelectedDevices(bool sendToDevice)
        {
            SetButtonsEnabled(false);
            // A backup is taken before anything is removed.
            ProjectManager.CreateBackup();
            // List change notifications are paused so the grid does not rebuild after each
            // removal. They are switched back on and one reset is raised after the loop.
            ProjectManager.CurrentProject.DeviceConfiguration.Users.RaiseListChangedEvents = false;
            foreach (RemoteDeviceUser user in SelectedUsers)
            {
                if (sendToDevice)
                {
                    if (_commandManager.RemoveDevice(user.RemoteDevice))
                    {
                        AppendToLog(string.Format(Resources.MessageRemoteDeviceRemoved, user.RemoteDevice.SerialNumber));
                        ProjectManager.CurrentProject.DeviceConfiguration.RemoveRemote(user);
                    }
                    else
                    {
                        AppendToLog(string.Format(Resources.MessageRemoveRemoteDeviceFailed, user.RemoteDevice.SerialNumber));
                    }
                }
                else
                {
                    AppendToLog(string.Format(Resources.MessageRemoteDeviceRemovedFromList, user.RemoteDevice.SerialNumber));
                    ProjectManager.CurrentProject.DeviceConfiguration.RemoveRemote(user);
                }
                // The break button sets this flag. It is checked after each remote and reset, so
                // the remotes already handled stay removed and the rest stay in the list.
                if (_commandManager.BreakCurrentOperation)
                {
                    _commandManager.BreakCurrentOperation = false;
                    break;
                }
            }
            ProjectManager.CurrentProject.DeviceConfiguration.Users.RaiseListChangedEvents = true;
            ProjectManager.CurrentProject.DeviceConfiguration.Users.TriggerListResetEvent();
            SetButtonsEnabled(true);
        }

        /// <summary>
        /// Adjusts the menu to the current selection each time it opens: most actions need at least
        /// one row, while master and replace need exactly one.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            removeSelectedDevicesMi.Enabled = dataGridViewDevices.SelectedRows.Count > 0;
            writeDevicesToolStripMenuItem.Enabled = dataGridViewDevices.SelectedRows.Count > 0;
            configureDeviceButtonsToolStripMenuItem.Enabled = dataGridViewDevices.SelectedRows.Count > 0;
            viewEventForDeviceToolStripMenuItem.Enabled = dataGridViewDevices.SelectedRows.Count > 0;
            setAsMasterMenuItem.Enabled = dataGridViewDevices.SelectedRows.Count == 1;
            replaceRemoteToolStripMenuItem.Enabled = dataGridViewDevices.SelectedRows.Count == 1;

            // The selected remote's DeviceIndex is compared, as setAsMasterMenuItem_Click does.
            if (SelectedUser != null && SelectedUser.RemoteDevice.DeviceIndex == ProjectManager.CurrentProject.DeviceConfiguration.MasterDeviceIndex)
                setAsMasterMenuItem.Text = Resources.ResetAsMaster;
            else
                setAsMasterMenuItem.Text = Resources.SetAsMasterText;
        }

        /// <summary>
        /// Writes each selected remote to the receiver one by one. Success clears its Modified flag
        /// and failure is only logged. The break flag stops the loop after the current remote.
        /// </summary>
        private void writeDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetButtonsEnabled(false);
            foreach (RemoteDeviceUser user in SelectedUsers)
            {
                if (_commandManager.AddDevice(user.RemoteDevice))
                {
                    AppendToLog(string.Format(Resources.MessageRemoteDeviceSaved, user.SerialNumber));
                    user.Modified = false;
                }
                else
                {
                    AppendToLog(string.Format(Resources.MessageWritingRemoteDeviceFailed, user.SerialNumber));
                }
                if (_commandManager.BreakCurrentOperation)
                {
                    _commandManager.BreakCurrentOperation = false;
                    break;
                }
            }
            SetButtonsEnabled(true);
        }

        /// <summary>
        /// Context menu entry; EditUserProperties handles both single and multiple selection.
        /// </summary>
        private void configureDeviceButtonsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditUserProperties();
        }

        /// <summary>
        /// Opens the settings dialog for the selected remotes. The dialog is seeded from the first
        /// selected user, and its second argument tells it whether the selection has a single user.
        /// Name, description and visible number are written back only for a single user.
        /// </summary>
        private void EditUserProperties()
        {
            List<RemoteDeviceUser> selectedUsers = SelectedUsers;
            if (selectedUsers.Count > 0)
            {
                RemoteDeviceUser user = selectedUsers[0];

                RemoteDeviceRelayConfig relayConfig = new RemoteDeviceRelayConfig(user, selectedUsers.Count == 1);
                relayConfig.StartPosition = FormStartPosition.CenterParent;
                if (relayConfig.ShowDialog() == DialogResult.OK)
                {
                    // A backup is taken only when the dialog is confirmed, before any user is
                    // changed.
                    ProjectManager.CreateBackup();
                    if (selectedUsers.Count > 1)
                    {
                        foreach (var u in selectedUsers)
                        {

                            // Modified is set only when the relay config or access groups differ.
                            // Validity dates and Distinguished are copied without marking the
                            // remote as needing a write.
                            if (u.RemoteDevice.RelayConf != relayConfig.RelayConfig)
                            {
                                u.RemoteDevice.RelayConf = relayConfig.RelayConfig;
                                u.Modified = true;
                            }

                            if (u.RemoteDevice.AccessGroups != relayConfig.AccessGroups)
                            {
                                u.RemoteDevice.AccessGroups = relayConfig.AccessGroups;
                                u.Modified = true;
                            }

                            u.RemoteDevice.ValidFrom = relayConfig.ValidFrom;
                            u.RemoteDevice.ValidTo = relayConfig.ValidTo;

                            u.Distinguished = relayConfig.Distinguished;
                        }
                    }
                    else
                    {
                        if (user.RemoteDevice.RelayConf != relayConfig.RelayConfig)
                        {
                            user.Modified = true;
                            user.RemoteDevice.RelayConf = relayConfig.RelayConfig;
                        }

                        if (user.RemoteDevice.AccessGroups != relayConfig.AccessGroups)
                        {
                            user.RemoteDevice.AccessGroups = relayConfig.AccessGroups;
                            user.Modified = true;
                        }

                        user.Name = relayConfig.User;
                        user.Description = relayConfig.Description;
                        user.VisibleIndex = relayConfig.VisibleIndex;
                        user.RemoteDevice.ValidFrom = relayConfig.ValidFrom;
                        user.RemoteDevice.ValidTo = relayConfig.ValidTo;
                        user.Distinguished = relayConfig.Distinguished;
                    }
                }
            }
            // Repaints so new colours and values appear even if the dialog was cancelled.
            dataGridViewDevices.Invalidate();
        }

        /// <summary>
        /// Reads the full configuration from the receiver into the project. It then refreshes the
        /// relay controls, backs up, and logs the memory figures from the updated MemoryStatus.
        /// </summary>
        private void buttonReadDeviceStatus_Click(object sender, EventArgs e)
        {
            SetButtonsEnabled(false);
            long readTime = Common.TickCount;
            _commandManager.ReadDeviceStatus(ProjectManager.CurrentProject.DeviceConfiguration);
            readTime = Common.TickCount - readTime;
            // ReadDeviceStatus may have changed relay settings, so the relay controls are refilled
            // from the project.
            InitializeRelaysControls();
            ProjectManager.CreateBackup();
            SetButtonsEnabled(true);
            var memory = ProjectManager.CurrentProject.DeviceConfiguration.MemoryStatus;
            AppendToLog(string.Format("Pojemność pilotów: {0} ", memory.DeviceCapacity));
            AppendToLog(string.Format("Zapamiętanych pilotów: {0} ", memory.DeviceCount));
            AppendToLog(string.Format("Pojemność zdarzeń: {0}", memory.EventsCacheSize));

            // LastFailedLearnDevice is held in seconds and converted to a time for display.
            AppendToLog(string.Format("Ostatnie nieudane parowanie: {0}",
                Common.GetTimeFromSeconds(memory.LastFailedLearnDevice).ToString()));
        }

        /// <summary>
        /// Shows the events of all selected remotes in a dialog.
        /// </summary>
        private void viewEventForDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewDevices.SelectedRows.Count > 0)
                new EventsForUserForm(ProjectManager.CurrentProject.EventLog.GetEventsForUsers(SelectedUsers.ToArray())){StartPosition = FormStartPosition.CenterParent}.ShowDialog(this);
        }

        /// <summary>
        /// Asks for confirmation and then saves the project before the receiver's memory is erased,
        /// so the last local state is kept on disk.
        /// </summary>
        private void buttonErase_Click(object sender, EventArgs e)
        {
            SetButtonsEnabled(false);

            if (MessageBox.Show(this, Resources.ClearDevice, "Czysczenie listy pilotów", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                SaveCurrentProject();
                _commandManager.EraseMemory();
            }

            SetButtonsEnabled(true);
        }

        private void relayConfig_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Edits the relay mask used by the virtual remote. The value is wrapped in a temporary
        /// RemoteDevice because the dialog edits a device. The expiry panel is hidden since dates
        /// do not apply to the virtual remote.
        /// </summary>
        private void buttonRemoteSettings_Click(object sender, EventArgs e)
        {
            RemoteDeviceRelayConfig f = new RemoteDeviceRelayConfig(new RemoteDevice { RelayConf = ProjectManager.CurrentProject.DeviceConfiguration.VirtualDeviceRelayConfig });
            f.ViewExpiryPanel = false;
            f.StartPosition = FormStartPosition.CenterParent;
            if (f.ShowDialog() == DialogResult.OK)
            {
                ProjectManager.CurrentProject.DeviceConfiguration.VirtualDeviceRelayConfig = f.RelayConfig;
            }
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenPreferencesForm();
        }

        /// <summary>
        /// Styles each device row: bold for the master remote, yellow for distinguished remotes,
        /// and light blue for modified ones. Yellow wins when a remote is both distinguished and
        /// modified.
        /// </summary>
        private void dataGridViewDevices_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // The row index is used as an index into Users, so styling relies on the grid rows
                // following the list order. The Count check guards rows beyond the list.
                if (ProjectManager.CurrentProject.DeviceConfiguration.Users.Count > e.RowIndex)
                {
                    RemoteDeviceUser u = ProjectManager.CurrentProject.DeviceConfiguration.Users[e.RowIndex];
                    // A new bold Font is made from the current font's family and size.
                    if (u.RemoteDevice.DeviceIndex == ProjectManager.CurrentProject.DeviceConfiguration.MasterDeviceIndex)
                        e.CellStyle.Font = new Font(e.CellStyle.Font.FontFamily, e.CellStyle.Font.Size, FontStyle.Bold);

                    if (u.Distinguished)
                        e.CellStyle.BackColor = Color.Yellow;
                    else if (u.Modified)
                        e.CellStyle.BackColor = Color.LightBlue;
                }
            }
            catch { }
        }

        /// <summary>
        /// The user report is built from the currently selected remotes only.
        /// </summary>
        private void usersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new UserReport(SelectedUsers){StartPosition = FormStartPosition.CenterParent}.ShowDialog(this);
        }

        /// <summary>
        /// VirtualDeviceRelayConfig holds four 4-bit relay masks, and each virtual button takes one
        /// of them. For example, with 0x4321, button 1 takes bits 0 to 3 and gets 0x1.
        /// </summary>
        private void buttonRemote1_Click(object sender, EventArgs e)
        {
            int relays = ProjectManager.CurrentProject.DeviceConfiguration.VirtualDeviceRelayConfig & 0x0F;
            RunRelays(relays);
        }

        private void buttonRemote2_Click(object sender, EventArgs e)
        {
            // Bits 4 to 7; with 0x4321 this gives 0x2.
            int relays = (ProjectManager.CurrentProject.DeviceConfiguration.VirtualDeviceRelayConfig >> 4) & 0x0F;
            RunRelays(relays);
        }

        private void buttonRemote3_Click(object sender, EventArgs e)
        {
            // Bits 12 to 15; with 0x4321 this gives 0x4.
            int relays = (ProjectManager.CurrentProject.DeviceConfiguration.VirtualDeviceRelayConfig >> (4 * 3)) & 0x0F;
            RunRelays(relays);
        }

        private void buttonRemote4_Click(object sender, EventArgs e)
        {
            // Bits 8 to 11; with 0x4321 this gives 0x3.
            int relays = (ProjectManager.CurrentProject.DeviceConfiguration.VirtualDeviceRelayConfig >> (4 * 2)) & 0x0F;
            RunRelays(relays);
        }

        /// <summary>
        /// Starts learning remotes on the receiver with no count limit here. The learned devices
        /// are then merged into the project.
        /// </summary>
        private void buttonLearnDevice_Click(object sender, EventArgs e)
        {
            SetButtonsEnabled(false);
            var devices = _commandManager.LearnDevices(int.MaxValue);
            // Sorting is paused while devices are merged; numbers are assigned once and the list
            // is sorted a single time at the end.
            ProjectManager.CurrentProject.DeviceConfiguration.Users.AutoSortOnChanges = false;
            foreach (var d in devices)
            {
                ProjectManager.CurrentProject.DeviceConfiguration.AddWithMerge(d);
            }
            ProjectManager.CurrentProject.DeviceConfiguration.Users.AssignAutomaticNumbers();
            ProjectManager.CurrentProject.DeviceConfiguration.Users.AutoSortOnChanges = true;
            ProjectManager.CurrentProject.DeviceConfiguration.Users.Sort();
            SetButtonsEnabled(true);
        }

        /// <summary>
        /// Keeps relay names in the project in step with the four controls, chosen by which control
        /// raised the event.
        /// </summary>
        private void relayConfigControl_RelayTextChanged(object sender, EventArgs e)
        {
            if (sender == relayConfigControl1)
                ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.SetRelayName(Relay.Relay1, relayConfigControl1.DisplayName);

            if (sender == relayConfigControl2)
                ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.SetRelayName(Relay.Relay2, relayConfigControl2.DisplayName);
            
            if (sender == relayConfigControl3)
                ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.SetRelayName(Relay.Relay3, relayConfigControl3.DisplayName);

            if (sender == relayConfigControl4)
                ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.SetRelayName(Relay.Relay4, relayConfigControl4.DisplayName);
        }

        /// <summary>
        /// Stores the relay time and the double-click flag of the changed control. The masks clear
        /// or set one bit of AdditionalDeviceConfig: 0xFE clears bit 0 and 0x01 sets it. This
        /// matches the reading in InitializeRelaysControls, where a clear bit means double-click.
        /// </summary>
        private void relayConfigControl_ValueChanged(object sender, EventArgs e)
        {
            if (sender == relayConfigControl1)
            {
                ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.SetRelayFunction(Relay.Relay1, relayConfigControl1.RelayTime);
                if (relayConfigControl1.DoubleClickActivation)
                    ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig &= 0xFE;
                else
                    ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig |= 0x01;
            }
            if (sender == relayConfigControl2)
            {
                ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.SetRelayFunction(Relay.Relay2, relayConfigControl2.RelayTime);
                if (relayConfigControl2.DoubleClickActivation)
                    ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig &= 0xFD;
                else
                    ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig |= 0x02;
            }
            if (sender == relayConfigControl3)
            {
                ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.SetRelayFunction(Relay.Relay3, relayConfigControl3.RelayTime);
                if (relayConfigControl3.DoubleClickActivation)
                    ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig &= 0xFB;
                else
                    ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig |= 0x04;
            }
            if (sender == relayConfigControl4)
            {
                ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.SetRelayFunction(Relay.Relay4, relayConfigControl4.RelayTime);
                if (relayConfigControl4.DoubleClickActivation)
                    ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig &= 0xF7;
                else
                    ProjectManager.CurrentProject.DeviceConfiguration.AdditionalDeviceConfig |= 0x08;
            }
        }

        /// <summary>
        /// Without a project, the window closes at once. Otherwise a Yes/No prompt can cancel the
        /// close, and on Yes the project is saved when auto-save is enabled.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ProjectManager.CurrentProject == null)
                return;
            
            if (MessageBox.Show(Resources.ExitDialog, "Zamknięcie aplikacji", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            if (ApplicationConfig.Instance.AutoSaveProjectOnClose)
                SaveCurrentProject();
        }

        /// <summary>
        /// Moves the current cell to the last row so the newest event is scrolled into view.
        /// RowsAdded fires only when rows exist, so the index is at least 0.
        /// </summary>
        private void dataGridViewEvents_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            dataGridViewEvents.CurrentCell = dataGridViewEvents.Rows[dataGridViewEvents.Rows.Count - 1].Cells[0];
        }

        /// <summary>
        /// Event report for the selected remotes and the selected event rows.
        /// </summary>
        private void eventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new EventReport(SelectedUsers, SelectedEvents) { StartPosition = FormStartPosition.CenterParent }.ShowDialog(this);
        }

        /// <summary>
        /// Clears only the local event log after confirmation; nothing is sent to the receiver.
        /// </summary>
        private void buttonClearEventList_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.MessageClearEventList, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                ProjectManager.CurrentProject.EventLog.Clear();
            }
        }
        
        /// <summary>
        /// Prints the configuration from a copy of the users list, so the report does not hold the
        /// bound list.
        /// </summary>
        private void konfiguracjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReportWriter.PrintConfiguration(new List<RemoteDeviceUser>(ProjectManager.CurrentProject.DeviceConfiguration.Users), 15);
        }

        /// <summary>
        /// Prints both users and events in one report.
        /// </summary>
        private void wszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReportWriter.PrintAll(new List<RemoteDeviceUser>(ProjectManager.CurrentProject.DeviceConfiguration.Users),
                ProjectManager.CurrentProject.EventLog.Events, 15);
        }
        
        private void kanałyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new RelayReport() { StartPosition = FormStartPosition.CenterParent}.ShowDialog(this);
        }
        /// <summary>
        /// Asks the CommandManager to stop learning remotes. This button stays enabled because
        /// SetButtonsEnabled does not cover its group.
        /// </summary>
        private void buttonEndLearnDevice_Click(object sender, EventArgs e)
        {
            _commandManager.CancelLearnDevice();
        }

        /// <summary>
        /// Saves the project on request.
        /// </summary>
        private void saveCurrentConfigMenuItem_Click(object sender, EventArgs e)
        {
            SaveCurrentProject();
        }

        /// <summary>
        /// Switches master on and off: choosing the current master clears it to
        /// CommandManager.ErrorIndex, and any other remote becomes master. The result is sent to
        /// the receiver, and the grid is repainted so the bold font moves.
        /// </summary>
        private void setAsMasterMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedUser != null)
            {
                if (ProjectManager.CurrentProject.DeviceConfiguration.MasterDeviceIndex == SelectedUser.RemoteDevice.DeviceIndex)
                    ProjectManager.CurrentProject.DeviceConfiguration.MasterDeviceIndex = CommandManager.ErrorIndex;
                else
                    ProjectManager.CurrentProject.DeviceConfiguration.MasterDeviceIndex = SelectedUser.RemoteDevice.DeviceIndex;
                _commandManager.SetMasterDeviceIndex(ProjectManager.CurrentProject.DeviceConfiguration.MasterDeviceIndex);
                dataGridViewDevices.Invalidate();
            }
        }

        /// <summary>
        /// Puts the selected remotes on the clipboard as text.
        /// </summary>
        private void copySelectedDevicesMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedDevices();
        }

        /// <summary>
        /// Adds or updates remotes from clipboard text.
        /// </summary>
        private void pasteSelectedDevicesMenuItem_Click(object sender, EventArgs e)
        {
            PasteSelectedDevices();
        }

        /// <summary>
        /// Applies the same filter to the remotes list and the event list, so both grids show
        /// matching entries.
        /// </summary>
        private void eventFilter1_FilterChanged(object sender, EventArgs e)
        {
            ProjectManager.CurrentProject.DeviceConfiguration.Users.ApplyFilter(eventFilter1.CurrentFilter);
            ProjectManager.CurrentProject.EventLog.Events.ApplyFilter(eventFilter1.CurrentFilter);
        }

        /// <summary>
        /// Pairs the receiver using the device code the user enters. A new cipher code is generated
        /// for the project and sent with the normalized code.
        /// </summary>
        private void buttonPairDevices_Click(object sender, EventArgs e)
        {
            SetButtonsEnabled(false);
            ChangePinCodeForm changePinForm = new ChangePinCodeForm();
            changePinForm.Text = Resources.TitlePinCodeInput;
            changePinForm.Mode = ChangePinCodeForm.ChangePinMode.InputDeviceCode;
            if (changePinForm.ShowDialog() == DialogResult.OK)
            {
                // The old cipher array is cloned and the transmission key copied, so a failed
                // pairing can put both back exactly as they were.
                uint[] cipherCodeBackup = (uint[])ProjectManager.CurrentProject.DeviceConfiguration.CipherCode.Clone();
                ushort keyBackup = ProjectManager.CurrentProject.DeviceConfiguration.TransmissionKey;

                ProjectManager.CurrentProject.DeviceConfiguration.GenerateCipherCode();


                if (_commandManager.PairDevices(Common.NormalizePinCode(changePinForm.OldPassword),
                    ProjectManager.CurrentProject.DeviceConfiguration.CipherCode))
                {
                    // On success the project is saved at once, so the new cipher code stored on
                    // the receiver is also kept on disk.
                    SaveCurrentProject();
                }
                else
                {
                    ProjectManager.CurrentProject.DeviceConfiguration.CipherCode = cipherCodeBackup;
                    ProjectManager.CurrentProject.DeviceConfiguration.TransmissionKey = keyBackup;
                    MessageBox.Show(Resources.MessagePairDeviceFailed);
                }
            }
            SetButtonsEnabled(true);
        }

        /// <summary>
        /// Shows or hides the admin-only controls. The read button and the admin toggle stay
        /// visible in both modes.
        /// </summary>
        private void SetAdminMode(bool adminModeOn)
        {
            buttonReadDeviceStatus.Visible = true;
            buttonChangeAdminMode.Visible = true;
            buttonPairDevices.Visible =
            buttonWriteDeviceStatus.Visible =
            buttonGetEvents.Visible =
            buttonClearEventMemory.Visible =
            buttonErase.Visible =
            groupBoxRelayConfig.Visible =
            buttonEndLearnDevice.Visible =
            buttonChangePIN.Visible =
            virtualRemote1.ButtonSettingsVisible =
            grupyDostępuToolStripMenuItem.Visible =
                adminModeOn;

            toolStripSeparator2.Visible = 
            toolStripSeparator3.Visible =
            importDTMToolStripMenuItem.Visible =
            kalibracjaToolStripMenuItem.Visible =
            adminModeOn;

            //show buttons in context menu of DataGridView only in admin mode
            foreach (ToolStripItem item in contextMenuStripDevices.Items)
            {
                item.Visible = adminModeOn;
            }

            viewEventForDeviceToolStripMenuItem.Visible = true;

            if (adminModeOn)
                buttonChangeAdminMode.Text = Resources.TurnOffAdminMode;
            else
                buttonChangeAdminMode.Text = Resources.TurnOnAdminMode;

            // Relays out the form, since hiding controls inside docked, auto-sized groups changes
            // their heights.
            PerformLayout();
            _adminModeOn = adminModeOn;
        }

        /// <summary>
        /// Turns admin mode on or off. Turning it on needs a password whose hash matches the
        /// project's PasswordHash; a wrong password is logged and the mode stays off.
        /// </summary>
        private void buttonInputPin_Click(object sender, EventArgs e)
        {
            if (!_adminModeOn)
            {
                PinCodeForm pinForm = new PinCodeForm();
                if (pinForm.ShowDialog() == DialogResult.OK)
                {
                    if (ProjectManager.CurrentProject.DeviceConfiguration.PasswordHash == Common.GetHash(pinForm.Password))
                    {
                        _adminModeOn = true;
                    }
                    else
                    {
                        AppendToLog(Resources.AdminPasswordIncorrect);
                    }
                }
            }
            else
            {
                _adminModeOn = false;
            }
            SetAdminMode(_adminModeOn);
        }

        /// <summary>
        /// Stores only the hash of the new admin password in the project. It is kept on disk the
        /// next time the project is saved.
        /// </summary>
        private void buttonChangePIN_Click(object sender, EventArgs e)
        {
            ChangePinCodeForm changePinForm = new ChangePinCodeForm();
            if (changePinForm.ShowDialog() == DialogResult.OK)
            {
                ProjectManager.CurrentProject.DeviceConfiguration.PasswordHash = Common.GetHash(changePinForm.NewPassword);
                AppendToLog(Resources.PasswordChanged);
            }
        }

        /// <summary>
        /// Starts the missing-events worker directly.
        /// </summary>
        private void buttongGetMissingEvents_Click(object sender, EventArgs e)
        {
            bwMainForm.RunWorkerAsync();
        }

        /// <summary>
        /// Fires every 600000 ms (10 minutes, set in the designer) and saves the current project.
        /// </summary>
        private void autoSaveTimer_Tick(object sender, EventArgs e)
        {
            SaveCurrentProject();
        }

        /// <summary>
        /// Only sets the flag. Loops such as RemoveSelectedDevices and
        /// writeDevicesToolStripMenuItem_Click check it after each item and reset it.
        /// </summary>
        private void buttonBreakCurrentAction_Click(object sender, EventArgs e)
        {
            _commandManager.BreakCurrentOperation = true;
        }

        /// <summary>
        /// Removes the selected remotes from the project without contacting the receiver.
        /// </summary>
        private void usuńPilotyTylkoZListyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedDevices(false);
        }

        /// <summary>
        /// Cancels grid data errors so no default error dialog is shown.
        /// </summary>
        private void dataGridViewDevices_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Selects every modified remote and clears the selection on the others. It then scrolls to
        /// the first selected row, if there is one.
        /// </summary>
        private void zaznaczZmodyfikowaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow firstRow = null;
            foreach (DataGridViewRow row in dataGridViewDevices.Rows)
            {
                RemoteDeviceUser user = row.DataBoundItem as RemoteDeviceUser;
                if (user != null)
                {
                    row.Selected = user.Modified;
                    if (row.Selected && firstRow == null)
                        firstRow = row;
                }
            }

            if (firstRow != null)
            {
                dataGridViewDevices.FirstDisplayedScrollingRowIndex = firstRow.Index;
            }

        }

        /// <summary>
        /// Unregistered events get a light blue background and registered ones white. The catch
        /// keeps formatting errors from surfacing while rows change.
        /// </summary>
        private void dataGridViewEvents_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                RemoteDeviceEvent ev = dataGridViewEvents.Rows[e.RowIndex].DataBoundItem as RemoteDeviceEvent;
                if (ev != null)
                {
                    if (ev.IsRegistered)
                        e.CellStyle.BackColor = Color.White;
                    else
                        e.CellStyle.BackColor = Color.LightBlue;
                }
            }
            catch { }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox ab = new AboutBox();
            ab.ShowDialog();
        }

        /// <summary>
        /// Sends the time to the receiver through CommandManager.SetTime.
        /// </summary>
        private void buttonSetTime_Click(object sender, EventArgs e)
        {
            _commandManager.SetTime();
        }

        /// <summary>
        /// Edits clones of the access groups, so cancelling the dialog leaves the project's groups
        /// unchanged. On OK the edited list replaces them.
        /// </summary>
        private void grupyDostępuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var accessGroupForm = new UI.AccessGroupForm();
            accessGroupForm.Groups = new List<Logic.AccessControl.AccessGroup>(ProjectManager.CurrentProject.DeviceConfiguration.AccessGroups.Select(s => s.Clone() ));
            accessGroupForm.Width = 800;
            accessGroupForm.Height = 600;
            if (accessGroupForm.ShowDialog() == DialogResult.OK)
            {
                ProjectManager.CurrentProject.DeviceConfiguration.AccessGroups = accessGroupForm.Groups;
            }

        }

        /// <summary>
        /// A null result means the read failed; otherwise the receiver's time is written to the
        /// log.
        /// </summary>
        private void buttonGetTime_Click(object sender, EventArgs e)
        {
            DateTime? t =_commandManager.GetTime();
            if (t == null)
            {
                AppendToLog("Pobranie czasu nieudane");
                return;
            }

            AppendToLog(t.ToString());
        }

        /// <summary>
        /// Calls CommandManager.SetTime.
        /// </summary>
        private void buttonClearTime_Click(object sender, EventArgs e)
        {
            _commandManager.SetTime();
        }

        /// <summary>
        /// Clears the receiver's event memory after confirmation. The local log is cleared only if
        /// the receiver reports success.
        /// </summary>
        private void buttonClearEventLog_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.ClearEventMemoryFromDevice, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (_commandManager.ClearEventMemory())
                    ProjectManager.CurrentProject.EventLog.Clear();
            }
        }

        /// <summary>
        /// Double-click editing works only in admin mode.
        /// </summary>
        private void dataGridViewDevices_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_adminModeOn)
                EditUserProperties();
        }

        /// <summary>
        /// Saves the project from the File menu.
        /// </summary>
        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveCurrentProject();
        }

        /// <summary>
        /// Changes the receiver's device PIN. Both the old and new codes are normalized, and the
        /// result is shown in a message box.
        /// </summary>
        private void buttonChangeDeviceCode_Click(object sender, EventArgs e)
        {
            ChangePinCodeForm pinForm = new ChangePinCodeForm();
            pinForm.Text = Resources.TitlePinCodeChangeForm;
            pinForm.Mode = ChangePinCodeForm.ChangePinMode.ChangeDeviceCode;
            if (pinForm.ShowDialog() == DialogResult.OK)
            {
                if (!_commandManager.SetPinCode(Common.NormalizePinCode(pinForm.OldPassword), Common.NormalizePinCode(pinForm.NewPassword)))
                {
                    MessageBox.Show(Resources.MessagePinCodeChangeFailed);
                }
                else
                {
                    MessageBox.Show(Resources.MessagePinCodeChangeSuccess);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread; it waits for the link to be free and then fetches the events.
        /// </summary>
        private void bwMainForm_DoWork(object sender, DoWorkEventArgs e)
        {
            _tempEventList = RetrieveMissingEventsDelayed();
        }

        /// <summary>
        /// Raised on the UI thread because RunWorkerAsync is started there. Fetched events are
        /// merged, sorted and saved. The grid is scrolled to the last row, and the controls
        /// disabled by RunGetEventWorker are re-enabled.
        /// </summary>
        private void bwMainForm_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_tempEventList != null)
            {
                ProjectManager.CurrentProject.EventLog.Events.AddRange(_tempEventList);
                ProjectManager.CurrentProject.EventLog.Events.Sort();
                ProjectManager.SaveEventLog();
            }

            if (dataGridViewEvents.Rows.Count > 0)
            {
                dataGridViewEvents.CurrentCell =
                            dataGridViewEvents.Rows[dataGridViewEvents.Rows.Count - 1].Cells[0];
            }
            SetButtonsEnabled(true);
        }

        /// <summary>
        /// Imports remotes from a DTM .zsp file. Remotes whose serial number already exists are
        /// skipped, and each new remote gets the next free display number.
        /// </summary>
        private void importDTMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Plik danych DTM | *.zsp";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var users = Logic.DTMImport.DTMImporter.ImportDTMData(dlg.FileName);

                ProjectManager.CurrentProject.DeviceConfiguration.Users.AutoSortOnChanges = false;

                //import only devices which are not already present
                foreach (var user in users.Where(u => !(ProjectManager.CurrentProject.DeviceConfiguration.Users.Any(r => r.SerialNumber == u.SerialNumber))))
                {
                    user.RemoteDevice.DeviceDisplayIndex = ProjectManager.CurrentProject.DeviceConfiguration.Users.NextFreeNumber;
                    ProjectManager.CurrentProject.DeviceConfiguration.Users.Add(user);
                }

                ProjectManager.CurrentProject.DeviceConfiguration.Users.AutoSortOnChanges = true;
                ProjectManager.CurrentProject.DeviceConfiguration.Users.Sort();
            }
        }

        /// <summary>
        /// Replaces the selected remote with a newly learned one while keeping the same user entry.
        /// LearnDevices(1) asks for a single device, and an empty result leaves everything
        /// unchanged.
        /// </summary>
        private void replaceRemoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedUser != null)
            {
                SetButtonsEnabled(false);
                AppendToLog(Resources.MessageReplaceRemote);
                var devices = _commandManager.LearnDevices(1);
                SetButtonsEnabled(true);

                var device = devices.FirstOrDefault();

                if (device != null)
                {
                    // The old remote is removed from the receiver before the same user entry is
                    // re-added with the new serial and encrypted part. This keeps its index, name
                    // and relay settings. A failed removal leaves the user as it was, and a failed
                    // write leaves it modified, to be written again.
                    if (!_commandManager.RemoveDevice(SelectedUser.RemoteDevice))
                    {
                        AppendToLog(string.Format(Resources.MessageRemoveRemoteDeviceFailed, SelectedUser.RemoteDevice.SerialNumber));
                        return;
                    }
                    SelectedUser.RemoteDevice.EncryptedPart = device.EncryptedPart;
                    SelectedUser.RemoteDevice.SerialNumber = device.SerialNumber;
                    if (!_commandManager.AddDevice(SelectedUser.RemoteDevice))
                    {
                        AppendToLog(string.Format(Resources.MessageWritingRemoteDeviceFailed, SelectedUser.SerialNumber));
                        SelectedUser.Modified = true;
                    }
                    dataGridViewDevices.Refresh();
                }
            }
        }

        /// <summary>
        /// Reads the receiver's memory status, stores it in the project, and then fetches events if
        /// the log has gaps. A failed read is logged and stops here.
        /// </summary>
        private void buttonGetEvents_Click(object sender, EventArgs e)
        {
            MemoryStatus memory = _commandManager.GetMemoryStatus(true);
            if (memory == null)
            {
                AppendToLog(Resources.MessageReadingMemoryStatusFailed);
                return;
            }
            ProjectManager.CurrentProject.DeviceConfiguration.MemoryStatus = memory;
            RunGetEventWorker();
        }

        /// <summary>
        /// Starts the event fetch only when the project reports gaps and the worker is idle;
        /// calling RunWorkerAsync on a busy worker would throw. Invoke runs both steps on the UI
        /// thread, so this also works when called from commandManager_DeviceEvent.
        /// </summary>
        private void RunGetEventWorker()
        {
            if (ProjectManager.CurrentProject.HasEventLogGaps)
            {
                if (!bwMainForm.IsBusy)
                {
                    Invoke(new CommandManager.BoolDelegate(SetButtonsEnabled), false);
                    Invoke(new VoidDelegate(bwMainForm.RunWorkerAsync));
                }
            }
        }

        /// <summary>
        /// Ctrl+C and Ctrl+V copy and paste remotes only in admin mode. Setting Handled suppresses
        /// the grid's own clipboard handling; outside admin mode the grid handles the keys as
        /// usual.
        /// </summary>
        private void dataGridViewDevices_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (_adminModeOn)
                {
                    e.Handled = true;
                    CopySelectedDevices();
                }
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                if (_adminModeOn)
                {
                    e.Handled = true;
                    PasteSelectedDevices();
                }
            }
        }

        /// <summary>
        /// ClipboardDataProvider turns the selected users into text, which is stored as plain text.
        /// </summary>
        private void CopySelectedDevices()
        {
            Clipboard.SetData(DataFormats.Text, ClipboardDataProvider.GetAsString(SelectedUsers));
        }

        /// <summary>
        /// Remotes whose serial already exists have their RemoteDevice, Description and Name
        /// overwritten. New remotes keep their display number if it is free and otherwise get the
        /// next free one. When the clipboard text yields null, nothing is done.
        /// </summary>
        private static void PasteSelectedDevices()
        {
            var users = ClipboardDataProvider.GetFromString(Clipboard.GetData(DataFormats.Text) as string);
            if (users != null)
            {
                foreach (var user in users)
                {
                    var existingDevice = ProjectManager.CurrentProject.DeviceConfiguration.FindUser(user.SerialNumber);
                    if (existingDevice != null)
                    {
                        existingDevice.RemoteDevice = user.RemoteDevice;
                        existingDevice.Description = user.Description;
                        existingDevice.Name = user.Name;
                    }
                    else
                    {
                        if (!ProjectManager.CurrentProject.DeviceConfiguration.Users.IsFreeNumber(user.RemoteDevice.DeviceDisplayIndex))
                        {
                            user.RemoteDevice.DeviceDisplayIndex =
                                ProjectManager.CurrentProject.DeviceConfiguration.Users.NextFreeNumber;
                        }
                        ProjectManager.CurrentProject.DeviceConfiguration.Users.Add(user);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the worker to cancel when the window has closed.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            bwMainForm.CancelAsync();
        }


        /// <summary>
        /// Widens the left panel to 180 when its vertical scrollbar shows and returns it to 163,
        /// the designer width, when it does not. The inequality checks avoid setting the width
        /// again when it already matches.
        /// </summary>
        private void panelLeft_SizeChanged(object sender, EventArgs e)
        {
            if (panelLeft.VerticalScroll.Visible && panelLeft.Width != 180)
            {
                panelLeft.Width = 180;
            }
            if (!panelLeft.VerticalScroll.Visible && panelLeft.Width != 163)
            {
                panelLeft.Width = 163;
            }
        }

        /// <summary>
        /// Reads the clock calibration value from the receiver and logs it.
        /// </summary>
        private void odczytajKalibracjęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppendToLog(Resources.MessageCalibrationValue + " " + _commandManager.GetCalibration().ToString());
        }

        /// <summary>
        /// Writes a calibration value of 0 to the receiver.
        /// </summary>
        private void zerujKalibracjęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _commandManager.SetCalibration(0);
        }

        /// <summary>
        /// Writes the calibration value entered in the dialog. The dialog is disposed afterwards by
        /// the using block.
        /// </summary>
        private void zapiszKalibracjęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using(RTCCalibrationForm f = new RTCCalibrationForm())
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    _commandManager.SetCalibration(f.RTCCalibrationValue);
                }
            }
        }

    }
}
