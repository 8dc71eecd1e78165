/*
 * Checks projects through creation, save, load, import, export and renaming, and also the main
 * window's relay panel and start-up, all against the real project folders. Each test instance
 * snapshots the existing folders when it is built. Dispose deletes every folder missing from that
 * snapshot, the unique temp folder and the current project reference, so tests leave nothing
 * behind. NewProject finds the folder CreateNewProject made by comparing folder lists and loads
 * it. Reload loads a project again by its folder, so assertions read back what a save wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using RE434Manager.Logic;
using RE434Manager.Logic.ProjectManagement;
using Xunit;

namespace RE434Manager.Tests
{
    /// <summary>
    /// Projects live in ProjectManager.StoragePath; each test removes the folders it made.
    /// </summary>
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this snapshot tells Dispose exactly which
        /// folders the test created.
        /// </summary>
        private readonly string[] before = ProjectFolders();
        /// <summary>
        /// A GUID-named folder under the system temp path for exports and old configuration files;
        /// it is deleted only if a test made it.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        internal static string[] ProjectFolders()
        {
            return ProjectManager.GetProjects().Select(p => p.WorkingPath).ToArray();
        }

        /// <summary>
        /// Makes a project as the project list does and loads it.
        /// </summary>
        internal static Project NewProject(string importFromPath = null)
        {
            string[] old = ProjectFolders();
            ProjectManager.CreateNewProject(importFromPath);
            // Single fails if the call made no folder or more than one, so an unrelated project is
            // never picked up.
            Project project = ProjectManager.GetProjects().Single(p => !old.Contains(p.WorkingPath));
            ProjectManager.LoadProject(project);
            return project;
        }

        public void Dispose()
        {
            // Renamed folders count as new too, because their new paths were not in the snapshot.
            foreach (string dir in ProjectFolders().Except(before))
            {
                Directory.Delete(dir, true);
            }
            if (Directory.Exists(temp))
            {
                Directory.Delete(temp, true);
            }
            // Cleared so the next test does not start with a current project whose folder was just
            // deleted.
            ProjectManager.CurrentProject = null;
        }

        private static Project Reload(string workingPath)
        {
            Project project = ProjectManager.GetProjects().Single(p => p.WorkingPath == workingPath);
            ProjectManager.LoadProject(project);
            return project;
        }

        [Fact]
        public void RelayPanelWritesNamesTimesAndDoubleClickIntoTheProject()
        {
            using (var window = new MainWindow())
            {
                // Editing the panel's controls writes straight into the configuration; no OK or
                // save step is needed.
                var relay2 = window.Field<RelayConfigControl>("relayConfigControl2");
                MainWindow.Field<TextBox>(relay2, "textBoxName").Text = "Brama";
                MainWindow.Field<CheckBox>(relay2, "checkBoxBistable").Checked = true;
                MainWindow.Field<CheckBox>(relay2, "checkBoxDoubleClick").Checked = true;

                DeviceConfiguration conf = window.Configuration;
                Assert.Equal("Brama", conf.RelayConfig.GetRelayName(Relay.Relay2));
                // Bistable sets relay 2's function to 0, while relays 1 and 3 keep 6.
                Assert.Equal(new ushort[] { 6, 0, 6 }, new[] { Relay.Relay1, Relay.Relay2, Relay.Relay3 }.Select(conf.RelayConfig.GetRelayFunction));
                // Double-click on relay 2 shows as 0xFD in the additional config byte, every bit
                // set but bit 1.
                Assert.Equal(0xFD, conf.AdditionalDeviceConfig);
            }
        }

        [Fact]
        public void StartOpensTheMainWindowWithTheFirstProject()
        {
            using (var window = new MainWindow())
            {
                Assert.True(window.Form.Visible);
                // The window opens on the first project in the list.
                Assert.Equal(ProjectManager.GetProjects()[0].WorkingPath, ProjectManager.CurrentProject.WorkingPath);
                Assert.NotNull(window.Configuration);

                // While the receiver is busy only the break button can be used.
                MethodInfo busyChanged = typeof(MainForm).GetMethod("commandManager_BusyChanged", BindingFlags.NonPublic | BindingFlags.Instance);
                Button breakButton = window.Field<Button>("buttonBreakCurrentAction");
                Button readButton = window.Field<Button>("buttonReadDeviceStatus");
                // The handler is private, so it is called by reflection with busy true and then
                // false; the two buttons must end up in opposite states each time.
                busyChanged.Invoke(window.Form, new object[] { true });
                Assert.Equal(new[] { true, false }, new[] { breakButton.Enabled, readButton.Enabled });
                busyChanged.Invoke(window.Form, new object[] { false });
                Assert.Equal(new[] { false, true }, new[] { breakButton.Enabled, readButton.Enabled });
            }
        }

        [Fact]
        public void NewProjectHasDefaultsAndKeepsRemotesAndEventsOverSaveAndLoad()
        {
            Project project = NewProject();
            DeviceConfiguration conf = project.DeviceConfiguration;
            // A new project's defaults: its name, the hash of "Admin", and eight groups "Grupa 1"
            // to "Grupa 8".
            Assert.Equal("Nowy projekt", project.Name);
            Assert.Equal(Common.GetHash("Admin"), conf.PasswordHash);
            Assert.Equal(Enumerable.Range(1, 8).Select(i => "Grupa " + i), conf.AccessGroups.Select(g => g.Name));
            Assert.All(conf.AccessGroups, g => Assert.True(g.IsDefault && g.AccessRanges.Count == 4));

            // Every field gets a distinct value, so any field lost between save and load shows as
            // a mismatch.
            conf.AddWithMerge(new RemoteDevice { SerialNumber = 1234567, EncryptedPart = 99, RelayConf = 0x1234, AccessGroups = 5, ValidTo = new DateTime(2030, 5, 6), Distinguished = true });
            conf.Users.AssignAutomaticNumbers();
            project.EventLog.AddEvent(new RemoteDeviceEvent(1234567, 7, 3, 3600));
            ProjectManager.SaveProject();

            conf = Reload(project.WorkingPath).DeviceConfiguration;
            RemoteDevice device = conf.Users.Single().RemoteDevice;
            // Modified comes back true, so the flag is kept on disk; DeviceDisplayIndex 1 comes
            // from AssignAutomaticNumbers.
            Assert.Equal(new object[] { 1234567u, 99u, (ushort)0x1234, (byte)5, new DateTime(2030, 5, 6), true, true, (ushort)1 },
                new object[] { device.SerialNumber, device.EncryptedPart, device.RelayConf, device.AccessGroups, device.ValidTo, device.Modified, device.Distinguished, device.DeviceDisplayIndex });
            RemoteDeviceEvent ev = ProjectManager.CurrentProject.EventLog.Events.Single();
            Assert.Equal(7u, ev.EventNumber);
            // The event's 3600 is seconds after Common.StartingDate, so its time is one hour past
            // that date.
            Assert.Equal(Common.StartingDate.AddHours(1), ev.EventTime);
        }

        [Fact]
        public void NewProjectFromOldConfigurationTakesOnlyItsRemotes()
        {
            // The hash "x" must not carry over: the new project keeps the "Admin" hash and its
            // eight groups and takes only the remote.
            var old = new DeviceConfiguration { PasswordHash = "x" };
            old.AddWithMerge(new RemoteDevice { SerialNumber = 42 });
            Directory.CreateDirectory(temp);
            string file = Path.Combine(temp, "stary" + Common.DeviceConfigurationFileExtension);
            using (var stream = File.Create(file))
            {
                new XmlSerializer(typeof(DeviceConfiguration)).Serialize(stream, old);
            }

            DeviceConfiguration conf = NewProject(file).DeviceConfiguration;

            Assert.Equal(42u, conf.Users.Single().SerialNumber);
            Assert.Equal(Common.GetHash("Admin"), conf.PasswordHash);
            Assert.Equal(8, conf.AccessGroups.Count);
        }

        [Fact]
        public void ExportedProjectImportsBackAfterDelete()
        {
            Project project = NewProject();
            project.DeviceConfiguration.AddWithMerge(new RemoteDevice { SerialNumber = 77 });
            ProjectManager.SaveProject();
            Directory.CreateDirectory(temp);

            // Export writes a folder named like the project's own under temp, holding Project.xml,
            // which is the file Import is given below.
            ProjectManager.Export(project, temp);
            ProjectManager.DeleteProject(project);
            Assert.DoesNotContain(project.WorkingPath, ProjectFolders());

            ProjectManager.Import(Path.Combine(temp, Path.GetFileName(project.WorkingPath), "Project.xml"));
            // The import brings the project back under the same folder path, with its remote.
            Assert.Equal(77u, Reload(project.WorkingPath).DeviceConfiguration.Users.Single().SerialNumber);
        }

        [Fact]
        public void RenamingTheOpenProjectInTheListMovesItForTheMainWindowToo()
        {
            Project project = NewProject();
            // New project folders are named by an id; a rename puts the name in front and keeps
            // the id.
            string id = Path.GetFileName(project.WorkingPath);
            using (var form = new ProjectListForm())
            {
                form.Show();
                // Pending messages are processed so the grid is bound before its rows are read.
                Application.DoEvents();
                var grid = MainWindow.Field<DataGridView>(form, "dataGridViewProjects");
                // Editing the name cell renames the project, and the current project's folder
                // moves with it.
                grid.Rows.Cast<DataGridViewRow>().Single(r => r.DataBoundItem == project).Cells[0].Value = "Sklep";
                form.Close();
            }

            Assert.Equal("Sklep " + id, Path.GetFileName(ProjectManager.CurrentProject.WorkingPath));
            // Saving after the move writes into the new folder, and only one project ends with the
            // id.
            ProjectManager.SaveProject();
            Assert.Equal(new[] { "Sklep" }, ProjectManager.GetProjects().Where(p => p.WorkingPath.EndsWith(id)).Select(p => p.Name));
        }

        [Fact]
        public void RenamingMovesTheFolderUnderTheNewName()
        {
            Project project = NewProject();
            string id = Path.GetFileName(project.WorkingPath);

            project.Name = "Biuro";
            ProjectManager.SaveProjectMetaData(project);
            Assert.Equal("Biuro " + id, Path.GetFileName(project.WorkingPath));

            // The slash is dropped from the folder name, giving "Magazyn2", yet kept in the stored
            // name.
            project.Name = "Magazyn/2";
            project.Description = "Hala 2";
            ProjectManager.SaveProjectMetaData(project);
            Assert.Equal("Magazyn2 " + id, Path.GetFileName(project.WorkingPath));
            Project listed = ProjectManager.GetProjects().Single(p => p.WorkingPath == project.WorkingPath);
            Assert.Equal(new[] { "Magazyn/2", "Hala 2" }, new[] { listed.Name, listed.Description });
            // The configuration moved with the folder and still holds eight groups.
            Assert.Equal(8, Reload(project.WorkingPath).DeviceConfiguration.AccessGroups.Count);
        }
    }
}
