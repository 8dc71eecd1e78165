using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
        private readonly string[] before = ProjectTests.ProjectFolders();

        public MainFormReceiverTests() : base(false)
        {
        }

        private static void Click(MainForm form, string handler)
        {
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void LiveEventsTheVirtualRemoteAndFetchedEventsLandInTheSavedEventList()
        {
            Project project = ProjectTests.NewProject();
            project.DeviceConfiguration.AddWithMerge(new RemoteDevice { SerialNumber = 4242 });
            ProjectManager.SaveProject();
            ProjectManager.CurrentProject = null;
            ApplicationConfig.Instance.ComPort = PortName;
            ApplicationConfig.Instance.PlaySoundOnEvent = false;
            ApplicationConfig.Instance.RetrieveMissingEvents = false;
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                DeviceEventLog log = ProjectManager.CurrentProject.EventLog;
                string logFile = Path.Combine(ProjectManager.CurrentProject.WorkingPath, "EventLog.xml");
                Click(form, "buttonSetAllDevices_Click");

                Press(4242, 2);
                WaitFor(() => log.Events.Count == 1);
                Click(form, "buttonRemote1_Click");
                WaitFor(() => log.Events.Count == 2);

                Assert.Equal(new object[] { 4242u, (ushort)2, 0u, (ushort)1 },
                    new object[] { log.Events[0].DeviceSerialNumber, log.Events[0].StartedRelays, log.Events[1].DeviceSerialNumber, log.Events[1].StartedRelays });
                Assert.Equal(2u, ProjectManager.CurrentProject.DeviceConfiguration.MemoryStatus.HighestEventId - ProjectManager.CurrentProject.DeviceConfiguration.MemoryStatus.LowestEventId);
                Assert.Contains("<DeviceSerialNumber>4242</DeviceSerialNumber>", File.ReadAllText(logFile));

                // Events the list lacks are fetched in the background.
                log.Clear();
                Click(form, "buttonGetEvents_Click");
                WaitFor(() => log.Events.Count == 2);
                Assert.Equal(new uint[] { 4242, 0 }, log.Events.Select(e => e.DeviceSerialNumber));
                ProjectManager.CurrentProject = null;
                form.Close();
            }
            foreach (string dir in ProjectTests.ProjectFolders().Except(before))
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
