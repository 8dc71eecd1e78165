/*
 * Drives MainWindow against the receiver on ReceiverTestBase's PortName. Open writes the port and
 * settings into the shared ApplicationConfig before it builds the window, and the prepare callback
 * fills the project. The tests press buttons through private handler and field names, press
 * remotes with Press, and poll with WaitFor. They check the event log, the preferences round trip
 * to Config.xml, remote replacement, and breaking a bulk write.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using RE434Manager.Logic;
using RE434Manager.Logic.ProjectManagement;
using Xunit;

namespace RE434Manager.Tests
{
    /// <summary>
    /// The main window joined to the stand-in through the port chosen in the preferences.
    /// </summary>
    public class MainFormReceiverTests : ReceiverTestBase
    {
        public MainFormReceiverTests() : base(false)
        {
        }

        private MainWindow Open(Action<Project> prepare = null, string port = null)
        {
            // These settings are written before the window is built so that it starts with them.
            // Sound is off, and missing events arrive only through the explicit fetch in the first
            // test.
            ApplicationConfig.Instance.ComPort = port ?? PortName;
            ApplicationConfig.Instance.PlaySoundOnEvent = false;
            ApplicationConfig.Instance.RetrieveMissingEvents = false;
            return new MainWindow(prepare);
        }

        private static CommandManager CommandsOf(MainWindow window)
        {
            // The field is read by name, so renaming it in MainWindow breaks these tests at run
            // time rather than at compile time.
            return window.Field<CommandManager>("_commandManager");
        }

        [Fact]
        public void LiveEventsTheVirtualRemoteAndFetchedEventsLandInTheSavedEventList()
        {
            using (var window = Open(p => p.DeviceConfiguration.AddWithMerge(new RemoteDevice { SerialNumber = 4242 })))
            {
                DeviceEventLog log = ProjectManager.CurrentProject.EventLog;
                string logFile = Path.Combine(ProjectManager.CurrentProject.WorkingPath, "EventLog.xml");
                // Events are awaited only after this step, so nothing arrives before the window is
                // connected.
                window.Click("buttonSetAllDevices_Click");

                // Button 2 on remote 4242 logs serial 4242 with StartedRelays 2. The window's own
                // button 1 logs serial 0 with StartedRelays 1, as the assertion below expects.
                Press(4242, 2);
                WaitFor(() => log.Events.Count == 1);
                window.Click("buttonRemote1_Click");
                WaitFor(() => log.Events.Count == 2);

                Assert.Equal(new object[] { 4242u, (ushort)2, 0u, (ushort)1 },
                    new object[] { log.Events[0].DeviceSerialNumber, log.Events[0].StartedRelays, log.Events[1].DeviceSerialNumber, log.Events[1].StartedRelays });
                // Two events widen the receiver's id range by 2.
                Assert.Equal(2u, window.Configuration.MemoryStatus.HighestEventId - window.Configuration.MemoryStatus.LowestEventId);
                // The log is also saved as XML in the project's working path.
                Assert.Contains("<DeviceSerialNumber>4242</DeviceSerialNumber>", File.ReadAllText(logFile));

                // Events the list lacks are fetched in the background.
                log.Clear();
                // The buttons are checked right after the click, while the background fetch is
                // still running: status reading is disabled and Break is enabled. The fetch then
                // refills the log in receiver order, 4242 first and then 0.
                window.Click("buttonGetEvents_Click");
                Assert.Equal(new[] { false, true }, new[] { "buttonReadDeviceStatus", "buttonBreakCurrentAction" }.Select(b => window.Field<Button>(b).Enabled));
                WaitFor(() => log.Events.Count == 2);
                Assert.Equal(new uint[] { 4242, 0 }, log.Events.Select(e => e.DeviceSerialNumber));
            }
        }

        [Fact]
        public void PreferencesReachConfigXmlAndReopenThePortUnderTheNewName()
        {
            // The setting starts as true so that the false chosen in the form is seen to reach
            // Config.xml.
            ApplicationConfig.Instance.AutoSaveProjectOnClose = true;
            // The window starts on a port name that does not exist, so the port can only be open
            // later if the preferences reopened it under the new name.
            using (var window = Open(port: PortName + "-none"))
            {
                // The answer is registered before the click that shows the form, and it presses OK
                // itself.
                window.Answer<PreferencesForm>(f =>
                {
                    f.SelectedComPort = PortName;
                    f.OpenReportAfterSave = false;
                    f.AutoSaveProjectOnClose = false;
                    f.RetrieveMissingEvents = true;
                    MainWindow.Field<Button>(f, "buttonOK").PerformClick();
                });
                window.Click("preferencesToolStripMenuItem_Click");

                XElement config = XElement.Load(Path.Combine(ProjectManager.StoragePath, "Config.xml"));
                // The form's OpenReportAfterSave is stored under OpenReportAfterPrint, and
                // PlaySoundOnEvent is false because Open set it so.
                Assert.Equal(new[] { PortName, "false", "false", "false", "true" },
                    new[] { "ComPort", "OpenReportAfterPrint", "PlaySoundOnEvent", "AutoSaveProjectOnClose", "RetrieveMissingEvents" }.Select(n => config.Element(n).Value));
                var port = window.Field<SerialPort>("serialPort1");
                Assert.True(port.IsOpen);
                Assert.Equal(PortName, port.PortName);
                // A firmware answer of 104 shows that the reopened port reaches the receiver.
                Assert.Equal(104, CommandsOf(window).GetFirmwareVersion());
            }
        }

        [Fact]
        public void ReplacingARemoteLearnsTheNewOneInPlaceOfTheOld()
        {
            using (var window = Open(p =>
            {
                p.DeviceConfiguration.AddWithMerge(Remote(1001)).Name = "Jan";
                p.DeviceConfiguration.AddWithMerge(Remote(3003));
            }))
            {
                window.Click("buttonSetAllDevices_Click");
                // 3003 is removed from the receiver behind the project's back, so the later
                // attempt to replace it fails at the removal step.
                CommandsOf(window).RemoveDevice(Remote(3003));
                // The presses come 700 ms later on a second thread, because the click does not
                // return while the replace command waits for them. Join makes sure both presses
                // have been sent before any checks run.
                Action<uint, uint> replace = (serial, replacement) =>
                {
                    window.Select(serial);
                    var presses = new Thread(() =>
                    {
                        Thread.Sleep(700);
                        Press(replacement, 1);
                        Press(replacement, 1);
                    });
                    presses.Start();
                    window.Click("replaceRemoteToolStripMenuItem_Click");
                    presses.Join();
                };
                replace(1001, 2002);

                RemoteDeviceUser user = window.Configuration.Users.First();
                // The new serial takes over the old user's name and RelayConf value.
                Assert.Equal(new object[] { 2002u, "Jan", (ushort)0x4821 }, new object[] { user.SerialNumber, user.Name, user.RemoteDevice.RelayConf });
                // The receiver holds one remote: 2002 in place of 1001, with 3003 already gone.
                Assert.Equal(1, CommandsOf(window).GetMemoryStatus(false).DeviceCount);
                Assert.Equal(2002u, CommandsOf(window).GetDeviceByIndex(0).Single().SerialNumber);

                // A remote that the receiver cannot remove stays as it was.
                window.AnswerMessage(DialogResult.No);
                replace(3003, 4004);
                // 4004 is not taken in, and the project keeps 3003 while the log shows the removal
                // failure.
                Assert.Equal(new uint[] { 2002, 3003 }, window.Configuration.Users.Select(u => u.SerialNumber));
                Assert.Contains(string.Format(Properties.Resources.MessageRemoveRemoteDeviceFailed, 3003), window.Log);
                Assert.Equal(1, CommandsOf(window).GetMemoryStatus(false).DeviceCount);
            }
        }

        [Fact]
        public void BreakStopsABulkWriteAndLeavesTheNextOneWhole()
        {
            // Six remotes, with serials 1 to 6.
            uint[] serials = Enumerable.Range(1, 6).Select(i => (uint)i).ToArray();
            using (var window = Open(p => Array.ForEach(serials, s => p.DeviceConfiguration.AddWithMerge(Remote(s)))))
            {
                CommandManager manager = CommandsOf(window);
                bool breakNow = true;
                // The handler runs on every progress message, and breakNow limits it to a single
                // press of Break.
                manager.ProgressReportEvent += text =>
                {
                    // The user breaks once, while the first remote is being written.
                    if (breakNow && text.StartsWith(Properties.Resources.MessageSendingCommand))
                    {
                        breakNow = false;
                        window.Field<Button>("buttonBreakCurrentAction").PerformClick();
                    }
                };
                window.Select(serials);
                window.Click("writeDevicesToolStripMenuItem_Click");
                // Only the remote written before the break counts as unmodified, which leaves five
                // still modified.
                Assert.Equal(1, window.Configuration.Users.Count(u => !u.Modified));

                // The second write, with no break, must write all six, so every user is left
                // unmodified and the receiver holds six remotes.
                window.Click("writeDevicesToolStripMenuItem_Click");
                Assert.All(window.Configuration.Users, u => Assert.False(u.Modified));
                Assert.Equal(serials.Length, manager.GetMemoryStatus(false).DeviceCount);
            }
        }
    }
}
