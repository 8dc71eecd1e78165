/*
 * Drives the main window through its private click handlers and answers each dialog or message box
 * a handler opens with a callback queued on the MainWindow helper. OpenWithRemotes seeds a project
 * through the helper's setup callback. EnterPin and ChangePin wrap the PIN dialogs so each test
 * reads as a row of user actions. Answers are queued before the click and in the order the dialogs
 * appear. Each test then checks the project's DeviceConfiguration, the log or the grid selection
 * for what the handler wrote.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RE434Manager.Logic;
using RE434Manager.Logic.AccessControl;
using RE434Manager.Logic.ProjectManagement;
using RE434Manager.Properties;
using RE434Manager.UI;
using Xunit;

namespace RE434Manager.Tests
{
    /// <summary>
    /// The main window's own jobs, through its handlers and the dialogs they open.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Remotes 1, 2 and 3, none modified, each with a name and one event.
        /// </summary>
        private static MainWindow OpenWithRemotes()
        {
            // The callback gets the project before the window shows it. Every remote's Modified
            // flag is reset here, so only edits a test makes later count as changes.
            return new MainWindow(p =>
            {
                foreach (uint serial in new uint[] { 1, 2, 3 })
                {
                    RemoteDeviceUser user = p.DeviceConfiguration.AddWithMerge(new RemoteDevice { SerialNumber = serial, RelayConf = (ushort)serial, AccessGroups = 1 });
                    user.Name = "Pilot " + serial;
                    user.Modified = false;
                    // Remote n gets event number n at n*60 seconds, n minutes after the log's
                    // start time, so each remote owns exactly one event.
                    p.EventLog.AddEvent(new RemoteDeviceEvent(serial, serial, 1, serial * 60));
                }
                // Numbers the users only once all three exist; the multi-edit test relies on
                // remote 3 then holding visible index 3.
                p.DeviceConfiguration.Users.AssignAutomaticNumbers();
                // Event 4 has serial 0, the PC's own serial as RunRelayIsLoggedAsAnEventOfThePc
                // shows, so it belongs to none of the remotes and must not appear in a per-remote
                // listing.
                p.EventLog.AddEvent(new RemoteDeviceEvent(0, 4, 2, 300));
            });
        }

        private static void EnterPin(MainWindow window, string pin)
        {
            // Queued before the click below, because the click's handler is what opens the PIN
            // dialog.
            window.Answer<PinCodeForm>(f =>
            {
                f.Password = pin;
                MainWindow.Field<Button>(f, "buttonOK").PerformClick();
            });
            window.Click("buttonInputPin_Click");
        }

        private static void ChangePin(MainWindow window, string pin, string repeat)
        {
            window.Answer<ChangePinCodeForm>(f =>
            {
                f.NewPassword = pin;
                MainWindow.Field<TextBox>(f, "textBoxRepeat").Text = repeat;
                MainWindow.Field<Button>(f, "buttonOK").PerformClick();
            });
            // Every answer is queued before the one click, in the order the dialog, the mismatch
            // message and the reopened dialog appear.
            if (pin != repeat)
            {
                // A mismatch is told and keeps the dialog open, which the user then cancels.
                window.AnswerMessage(DialogResult.OK);
                window.Answer<ChangePinCodeForm>(f => MainWindow.Field<Button>(f, "buttonCancel").PerformClick());
            }
            window.Click("buttonChangePIN_Click");
        }

        [Fact]
        public void AdminModeNeedsTheProjectsPinWhichCanBeChanged()
        {
            using (var window = new MainWindow())
            {
                // Admin mode counts only when the private flag and the visible pairing button
                // agree, so a handler that sets one without the other is caught.
                Func<bool> admin = () => window.Field<bool>("_adminModeOn") && window.Field<Button>("buttonPairDevices").Visible;

                // A new project's PIN hash is that of "Admin", and the check is case-sensitive, so
                // "admin" is refused and the refusal is logged.
                EnterPin(window, "admin");
                Assert.False(admin());
                Assert.Contains(Resources.AdminPasswordIncorrect, window.Log);
                EnterPin(window, "Admin");
                Assert.True(admin());

                // Mismatched entries save nothing: the stored hash is still that of "Admin".
                ChangePin(window, "2468", "2469");
                Assert.Equal(Common.GetHash("Admin"), window.Configuration.PasswordHash);
                ChangePin(window, "2468", "2468");
                Assert.Contains(Resources.PasswordChanged, window.Log);

                // The same button leaves admin mode without asking.
                window.Click("buttonInputPin_Click");
                Assert.False(admin());
                // After the change the old PIN is refused and only "2468" turns admin mode back
                // on.
                EnterPin(window, "Admin");
                Assert.False(admin());
                EnterPin(window, "2468");
                Assert.True(admin());
            }
        }

        [Fact]
        public void EditingOneRemoteOrSeveralMarksOnlyRelayOrGroupChangesAsModified()
        {
            using (var window = OpenWithRemotes())
            {
                window.Select(1);
                window.Answer<RemoteDeviceRelayConfig>(f =>
                {
                    MainWindow.Field<TextBox>(f, "textBoxUser").Text = "Jan";
                    // Enter with a number that another remote holds does not save.
                    MainWindow.Field<TextBox>(f, "textBoxVisibleIndex").Text = "2";
                    // The key handler is private, so it is called by reflection; DialogResult
                    // staying None shows the form kept the taken number 2 from being saved.
                    f.GetType().GetMethod("RemoteDeviceRelayConfig_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, new KeyPressEventArgs((char)Keys.Enter) });
                    Assert.Equal(DialogResult.None, f.DialogResult);
                    MainWindow.Field<TextBox>(f, "textBoxVisibleIndex").Text = "7";
                    // Remote 1 starts with RelayConf 0x0001. Giving its third button 0x0C yields
                    // 0xC001, so that button's byte lands in the top four bits and the low bits
                    // are kept.
                    MainWindow.Field<ButtonRelayConfig>(f, "buttonRelayConfig3").ButtonConfigByte = 0x0C;
                    MainWindow.Field<Button>(f, "buttonOK").PerformClick();
                });
                window.Click("configureDeviceButtonsToolStripMenuItem_Click");
                RemoteDeviceUser one = window.Configuration.FindUser(1);
                // The relay change marks the remote modified, and the name and visible index are
                // stored with it.
                Assert.Equal(new object[] { "Jan", (ushort)7, (ushort)0xC001, true }, new object[] { one.Name, one.VisibleIndex, one.RemoteDevice.RelayConf, one.Modified });

                // Several at once take the first one's relays and groups, and the dates and
                // highlight of the dialog; names and numbers stay each remote's own.
                var validTo = new DateTime(2031, 3, 4);
                window.Select(2, 3);
                window.Answer<RemoteDeviceRelayConfig>(f =>
                {
                    Assert.False(MainWindow.Field<TextBox>(f, "textBoxUser").Enabled);
                    MainWindow.Field<DateTimePicker>(f, "dtpValidTo").Value = validTo;
                    MainWindow.Field<CheckBox>(f, "cbDistinguished").Checked = true;
                    MainWindow.Field<Button>(f, "buttonOK").PerformClick();
                });
                window.Click("configureDeviceButtonsToolStripMenuItem_Click");
                RemoteDeviceUser two = window.Configuration.FindUser(2);
                RemoteDeviceUser three = window.Configuration.FindUser(3);
                // Remote 2 is the first selected, so its RelayConf 2 is copied to remote 3. Remote
                // 2 stays unmodified although its dates and highlight changed, and only remote 3,
                // whose relays changed, is marked.
                Assert.Equal(new object[] { false, true, (ushort)2, (ushort)2, "Pilot 3", (ushort)3 },
                    new object[] { two.Modified, three.Modified, two.RemoteDevice.RelayConf, three.RemoteDevice.RelayConf, three.Name, three.VisibleIndex });
                // Only the date part of ValidTo is compared, so any time of day the picker adds
                // has no effect.
                Assert.All(new[] { two, three }, u => Assert.Equal(new object[] { true, validTo }, new object[] { u.Distinguished, u.RemoteDevice.ValidTo.Date }));

                window.Select(2);
                // With remote 2 selected, this handler replaces the selection with the modified
                // remotes, 1 and 3 after the edits above, dropping remote 2.
                window.Click("zaznaczZmodyfikowaneToolStripMenuItem_Click");
                Assert.Equal(new uint[] { 1, 3 }, window.Remotes.SelectedRows.Cast<DataGridViewRow>().Select(r => ((RemoteDeviceUser)r.DataBoundItem).SerialNumber).OrderBy(s => s));
            }
        }

        [Fact]
        public void EventsOfTheSelectedRemotesAreListedAlone()
        {
            using (var window = OpenWithRemotes())
            {
                uint[] listed = null;
                // Choosing 1 and 3 means the listing must skip remote 2's event and the PC event
                // with serial 0.
                window.Select(1, 3);
                window.Answer<EventsForUserForm>(f =>
                {
                    listed = MainWindow.Field<DataGridView>(f, "dataGridViewEvents").Rows.Cast<DataGridViewRow>().Select(r => ((RemoteDeviceEvent)r.DataBoundItem).DeviceSerialNumber).ToArray();
                    // The rows are read while the dialog is still open; closing it ends the
                    // answer.
                    f.Close();
                });
                window.Click("viewEventForDeviceToolStripMenuItem_Click");
                Assert.Equal(new uint[] { 1, 3 }, listed);
            }
        }

        [Fact]
        public void AccessGroupDialogWritesNameChannelRangeAndDaysIntoTheProject()
        {
            using (var window = new MainWindow())
            {
                window.Answer<AccessGroupForm>(f =>
                {
                    // Index 2 is edited so that group index 1 can be checked for keeping its
                    // defaults.
                    MainWindow.Field<ListBox>(f, "listBoxGroups").SelectedIndex = 2;
                    MainWindow.Field<TextBox>(f, "textBoxName").Text = "Magazyn";
                    // The second relay box sets bit 1, so Relays becomes 0x02.
                    MainWindow.Field<CheckBox[]>(f, "checkBoxRelays")[1].Checked = true;
                    DataGridViewRow range = MainWindow.Field<DataGridView>(f, "dataGridViewRanges").Rows[0];
                    range.Cells[1].Value = "7:30";
                    // A time past midnight is clamped on entry, so the cell reads "24:00" and is
                    // stored as 1440 minutes; "7:30" becomes 450 minutes.
                    range.Cells[2].Value = "25:00";
                    Assert.Equal("24:00", range.Cells[2].Value);
                    DataGridViewRow monday = MainWindow.Field<DataGridView>(f, "dataGridViewDays").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Poniedziałek");
                    // Unchecking Monday for range 0 clears bit 0 of ActiveDays[1], giving 0xFFFE,
                    // while every other day word stays 0xFFFF.
                    monday.Cells[1].Value = false;
                    MainWindow.Field<Button>(f, "buttonOK").PerformClick();
                });
                window.Click("grupyDostępuToolStripMenuItem_Click");

                AccessGroup group = window.Configuration.AccessGroups[2];
                Assert.Equal(new object[] { "Magazyn", (byte)0x02, 450, 1440 },
                    new object[] { group.Name, group.Relays, group.AccessRanges[0].Start.TotalMinutes, group.AccessRanges[0].Stop.TotalMinutes });
                Assert.Equal(new ushort[] { 0xFFFF, 0xFFFE, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF }, group.ActiveDays);
                Assert.True(window.Configuration.AccessGroups[1].IsDefault);
            }
        }

        [Fact]
        public void ExitAsksFirstAndSavesTheProjectWhenSetTo()
        {
            using (var window = new MainWindow())
            {
                // Auto-save is turned on so that a confirmed exit writes the project with no
                // further question.
                ApplicationConfig.Instance.AutoSaveProjectOnClose = true;
                string path = ProjectManager.CurrentProject.WorkingPath;
                // The unsaved remote reaches disk only if the exit saved, which the reload below
                // checks.
                window.Configuration.AddWithMerge(new RemoteDevice { SerialNumber = 55 });

                window.AnswerMessage(DialogResult.No);
                window.Click("exitToolStripMenuItem_Click");
                Assert.True(window.Form.Visible);

                window.AnswerMessage(DialogResult.Yes);
                window.Click("exitToolStripMenuItem_Click");
                Assert.True(window.Form.IsDisposed);
                // The project is found again by its folder and loaded, so the remote seen there
                // was written by the exit.
                Project saved = ProjectManager.GetProjects().Single(p => p.WorkingPath == path);
                ProjectManager.LoadProject(saved);
                Assert.Equal(55u, saved.DeviceConfiguration.Users.Single().SerialNumber);
            }
        }
    }
}
