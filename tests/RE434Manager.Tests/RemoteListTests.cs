/*
 * Tests for the remote-list features: importing remotes from a binary file, round-tripping them
 * through clipboard text, and filtering remotes and events with a GeneralFilter. Each test builds
 * its input in memory or in a temporary file and asserts on the resulting order and values. The
 * event test sets the static ProjectManager.CurrentProject so that events can be matched to user
 * names, and clears it again at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RE434Manager.Logic;
using RE434Manager.Logic.Clipboard;
using RE434Manager.Logic.DTMImport;
using RE434Manager.Logic.Filter;
using RE434Manager.Logic.ProjectManagement;
using Xunit;

namespace RE434Manager.Tests
{
    public class RemoteListTests
    {
        /// <summary>
        /// Builds a user whose device carries only a serial number and relay configuration, so each
        /// test sets just the fields its assertions read.
        /// </summary>
        private static RemoteDeviceUser User(uint serial, ushort relayConf, string name, string description = null)
        {
            return new RemoteDeviceUser { RemoteDevice = new RemoteDevice { SerialNumber = serial, RelayConf = relayConf }, Name = name, Description = description };
        }

        [Fact]
        public void ZspImportSkipsEmptySlotsAndNumbersTheRest()
        {
            // The file starts with one byte before the fixed-length entries; the three entries use
            // serials 500, 0 and 700.
            var file = new List<byte> { 1 };
            foreach (uint serial in new uint[] { 500, 0, 700 })
            {
                byte[] entry = new byte[DTMEntry.ENTRY_LEN];
                // The serial goes at offset 17 and serial/100 at offset 31, so the relay
                // configurations expected back are 5 and 7.
                BitConverter.GetBytes(serial).CopyTo(entry, 17);
                BitConverter.GetBytes((ushort)(serial / 100)).CopyTo(entry, 31);
                file.AddRange(entry);
            }
            // Ten trailing zero bytes follow the entries; they must not produce an extra user.
            file.AddRange(new byte[10]);
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, file.ToArray());

            var users = DTMImporter.ImportDTMData(path).ToList();
            File.Delete(path);

            // The zero-serial slot is dropped, and the remaining users are numbered consecutively:
            // DeviceIndex from 0 and VisibleIndex from 1.
            Assert.Equal(new uint[] { 500, 700 }, users.Select(u => u.SerialNumber));
            Assert.Equal(new ushort[] { 5, 7 }, users.Select(u => u.RemoteDevice.RelayConf));
            Assert.Equal(new ushort[] { 0, 1 }, users.Select(u => u.RemoteDevice.DeviceIndex));
            Assert.Equal(new ushort[] { 1, 2 }, users.Select(u => u.VisibleIndex));
        }

        [Fact]
        public void ClipboardTextCarriesRemotesWithTheirSettings()
        {
            RemoteDeviceUser user = User(123, 0x4821, "Jan", "Brama");
            user.VisibleIndex = 9;
            user.Distinguished = true;
            user.RemoteDevice.ValidTo = new DateTime(2031, 1, 2, 3, 4, 0);

            // Serializes to a string and parses it back, so every asserted field must survive the
            // text form.
            RemoteDeviceUser copy = ClipboardDataProvider.GetFromString(ClipboardDataProvider.GetAsString(new List<RemoteDeviceUser> { user })).Single();

            Assert.Equal(new object[] { 123u, (ushort)0x4821, "Jan", "Brama", (ushort)9, true, new DateTime(2031, 1, 2, 3, 4, 0) },
                new object[] { copy.SerialNumber, copy.RemoteDevice.RelayConf, copy.Name, copy.Description, copy.VisibleIndex, copy.Distinguished, copy.RemoteDevice.ValidTo });
        }

        [Fact]
        public void FilterSelectsRemotesByTextAndOutputs()
        {
            var users = new UserList();
            users.Add(User(111, 0x0001, "Kowalski"));
            users.Add(User(222, 0x4000, "Nowak", "kowalnia"));
            users.Add(User(333, 0x0100, "Wiśniewski"));

            // "KOWAL" matches Kowalski by name and Nowak by the description "kowalnia", so the
            // match ignores case and searches descriptions too.
            users.ApplyFilter(new GeneralFilter { IsActive = true, Text = "KOWAL" });
            Assert.Equal(new uint[] { 111, 222 }, users.Select(u => u.SerialNumber));

            // A new filter replaces the previous one rather than narrowing it; only remote 222's
            // relay configuration satisfies Output3.
            users.ApplyFilter(new GeneralFilter { IsActive = true, Output3 = true });
            Assert.Equal(new uint[] { 222 }, users.Select(u => u.SerialNumber));

            // Remote 333 matches the text but not Output2, and the result is empty, so the
            // criteria must all hold.
            users.ApplyFilter(new GeneralFilter { IsActive = true, Text = "33", Output2 = true });
            Assert.Empty(users);

            // An inactive filter shows every user whatever its text.
            users.ApplyFilter(new GeneralFilter { IsActive = false, Text = "nic" });
            Assert.Equal(3, users.Count);
        }

        [Fact]
        public void FilterSelectsEventsByDatesOutputsAndUser()
        {
            // Events are matched to names through the current project's users, so serial 111 must
            // be registered here.
            ProjectManager.CurrentProject = new Project { DeviceConfiguration = new DeviceConfiguration(), EventLog = new DeviceEventLog() };
            ProjectManager.CurrentProject.DeviceConfiguration.Users.Add(User(111, 1, "Kowalski"));
            var events = new FilteredBindingList<RemoteDeviceEvent>();
            // Event times are seconds; at day offsets 10, 11 (+100 s) and 12 from the starting
            // date, the range from day 11 to day 12 keeps events 2 and 3, so the end bound is
            // inclusive.
            uint day = 24 * 3600;
            events.Add(new RemoteDeviceEvent(111, 1, 1, 10 * day));
            events.Add(new RemoteDeviceEvent(0, 2, 3, 11 * day + 100));
            events.Add(new RemoteDeviceEvent(555, 3, 2, 12 * day));

            var filter = new GeneralFilter { IsActive = true, Start = Common.StartingDate.AddDays(11), End = Common.StartingDate.AddDays(12) };
            events.ApplyFilter(filter);
            Assert.Equal(new uint[] { 2, 3 }, events.Select(e => e.EventNumber));

            filter.Output2 = true;
            filter.Start = DateTime.MinValue;
            events.ApplyFilter(filter);
            Assert.Equal(new uint[] { 2, 3 }, events.Select(e => e.EventNumber));

            // "kowal" finds event 1 only through the name of the user with serial 111.
            events.ApplyFilter(new GeneralFilter { IsActive = true, Start = DateTime.MinValue, End = DateTime.MaxValue, Text = "kowal" });
            Assert.Equal(new uint[] { 1 }, events.Select(e => e.EventNumber));
            events.ApplyFilter(new GeneralFilter { IsActive = true, Start = DateTime.MinValue, End = DateTime.MaxValue, Text = "pc" });
            Assert.Equal(new uint[] { 2 }, events.Select(e => e.EventNumber));
            // CurrentProject is static, so it is reset for the other tests.
            ProjectManager.CurrentProject = null;
        }
    }
}
