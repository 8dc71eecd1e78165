/*
 * Runs the receiver commands through the inherited Manager and checks both the commands themselves
 * and how reading and writing status merge with the current project's DeviceConfiguration. Most
 * tests set the receiver up through one command, act through another and read back through a
 * third. Mute stops one command type from being answered, so a status read or write fails partway
 * and the test can check that the project keeps its earlier state. Press makes a remote's press
 * reach the receiver, which the learning and event tests build on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RE434Manager.Logic;
using RE434Manager.Logic.AccessControl;
using RE434Manager.Logic.Communication;
using RE434Manager.Logic.ProjectManagement;
using RE434Manager.Logic.Security;
using RE434Manager.Properties;
using Xunit;

namespace RE434Manager.Tests
{
    public class ReceiverTests : ReceiverTestBase
    {
        /// <summary>
        /// Builds the same changed copy of group index 2 on every call, so two calls compare equal
        /// with IsEqual. It changes a day mask, the relays, range 0 to 7:00–15:30 (420 to 930
        /// minutes) and range 3's Out flag.
        /// </summary>
        private static AccessGroup ChangedGroup()
        {
            AccessGroup group = NewProject().DeviceConfiguration.AccessGroups[2];
            group.ActiveDays[0] = 0x0005;
            group.Relays = 0x0A;
            group.AccessRanges[0] = new AccessRange { MetaData = 1, Start = new TimeOfDay { TotalMinutes = 7 * 60 }, Stop = new TimeOfDay { TotalMinutes = 15 * 60 + 30 } };
            group.AccessRanges[3].Out = false;
            return group;
        }

        [Fact]
        public void ReadStatusBringsRemotesRelaysMasterAndChangedGroupsIntoTheProject()
        {
            // The receiver is set up first; there 1002 has RelayConf 0x1111, unlike the project's
            // copy added below.
            Manager.AddDevice(Remote(1001));
            Manager.AddDevice(Remote(1002, 0x1111));
            var relays = new RelayConfig();
            relays.SetRelayFunction(Relay.Relay2, 0);
            relays.SetRelayFunction(Relay.Relay4, 250);
            Manager.SetRelayConfig(relays);
            Manager.SetAdditionalConfigByte(0xF5);
            // Master index 1 is the second remote on the receiver, 1002.
            Manager.SetMasterDeviceIndex(1);
            Manager.SetAccessGroupData(2, ChangedGroup());
            DeviceConfiguration conf = ProjectManager.CurrentProject.DeviceConfiguration;
            // The project already knows 1002 with a name and visible index, which the read must
            // keep.
            RemoteDeviceUser known = conf.AddWithMerge(Remote(1002));
            known.Name = "Jan";
            known.VisibleIndex = 7;

            Assert.True(Manager.ReadDeviceStatus(conf));

            // Users follow the receiver's order, and 1002's device bytes are replaced by the
            // receiver's while its name and visible index stay.
            Assert.Equal(new uint[] { 1001, 1002 }, conf.Users.Select(u => u.SerialNumber));
            Assert.Equal(Remote(1002, 0x1111).ToByteArray(), conf.Users[1].RemoteDevice.ToByteArray());
            Assert.Equal(new object[] { "Jan", (ushort)7 }, new object[] { conf.Users[1].Name, conf.Users[1].VisibleIndex });
            Assert.Equal(1002u, conf.MasterDeviceNumber);
            Assert.Equal(relays.ConfigBytes, conf.RelayConfig.ConfigBytes);
            Assert.Equal(0xF5, conf.AdditionalDeviceConfig);
            Assert.True(ChangedGroup().IsEqual(conf.AccessGroups[2]));
            // Group contents come from the receiver, but the project's group name is kept.
            Assert.Equal("Grupa 3", conf.AccessGroups[2].Name);
            Assert.Equal(104, conf.FirmwareVersion);

            Progress.Clear();
            // A second read with nothing changed reports the list up to date and sends no
            // GetDevice command.
            Assert.True(Manager.ReadDeviceStatus(conf));
            Assert.Contains(Resources.MessageDeviceListUpToDate, Progress);
            Assert.DoesNotContain(Progress, p => p.Contains(CommandNames.GetCommandName(CommandType.GetDevice)));

            // A group that the receiver does not give fails the read and leaves the project's
            // group as it was.
            Assert.True(Manager.SetAccessGroupData(2, NewProject().DeviceConfiguration.AccessGroups[2]));
            Mute(CommandType.GetAccessGroupAndRangeCount);
            Assert.False(Manager.ReadDeviceStatus(conf));
            Assert.True(ChangedGroup().IsEqual(conf.AccessGroups[2]));
        }

        [Fact]
        public void WriteStatusLeavesTheReceiverAsTheProject()
        {
            DeviceConfiguration conf = ProjectManager.CurrentProject.DeviceConfiguration;
            foreach (uint serial in new uint[] { 30, 10, 20 })
            {
                // Added in 30, 10, 20 order, which the receiver must keep by index rather than
                // sort.
                conf.AddWithMerge(Remote(serial));
            }
            conf.MasterDeviceIndex = 2;
            conf.RelayConfig.SetRelayFunction(Relay.Relay1, 15);
            conf.AccessGroups[2] = ChangedGroup();

            Assert.True(Manager.WritesDeviceStatus(conf));

            // Equal device checksums and no differing groups show the receiver now matches the
            // project.
            Assert.Equal(conf.DevicesChecksum, Manager.GetDevicesChecksum());
            Assert.Empty(conf.GetDifferentAccessGroups(Manager.GetAccessDataChecksum()));
            Assert.Equal(2, Manager.GetMasterDeviceIndex());
            Assert.Equal(new uint[] { 30, 10, 20 }, Enumerable.Range(0, 3).Select(i => Manager.GetDeviceByIndex(i).Single().SerialNumber));
            Assert.Equal(conf.RelayConfig.ConfigBytes, Manager.GetRelayConfig().ConfigBytes);
            Assert.All(conf.Users, u => Assert.False(u.Modified));

            DeviceConfiguration read = NewProject().DeviceConfiguration;
            Assert.True(Manager.ReadDeviceStatus(read));
            Assert.Equal(conf.DevicesChecksum, read.DevicesChecksum);
            // Index 2 maps to serial 20, the third added, when read into a fresh project.
            Assert.Equal(20u, read.MasterDeviceNumber);

            // A list checksum that the receiver does not give fails the write.
            conf.AddWithMerge(Remote(40));
            // With the checksum answer muted the write fails, and 40 stays Modified.
            Mute(CommandType.GetDevicesChecksum);
            Assert.False(Manager.WritesDeviceStatus(conf));
            Assert.True(conf.FindUser(40).Modified);
        }

        [Fact]
        public void AccessGroupRangesGoOutInFramesOfThreeAndReadBackEqual()
        {
            AccessGroup group = ChangedGroup();

            Assert.True(Manager.SetAccessGroupData(5, group));

            Assert.True(group.IsEqual(Manager.GetAccessGroupData(5)));
            // Group index 4 was never written and still equals a new project's default.
            Assert.True(NewProject().DeviceConfiguration.AccessGroups[4].IsEqual(Manager.GetAccessGroupData(4)));
            Assert.Equal(8, Manager.GetGroupCount());
        }

        [Fact]
        public void RemotesAreWrittenRemovedErasedAndTheMasterSetAndCleared()
        {
            Assert.True(Manager.AddDevice(Remote(1)));
            Assert.True(Manager.AddDevice(Remote(2)));
            // Adding serial 1 again replaces its entry: the count stays 2 and index 0 now holds
            // 0x2222.
            Assert.True(Manager.AddDevice(Remote(1, 0x2222)));
            Assert.Equal(2, Manager.GetMemoryStatus(false).DeviceCount);
            Assert.Equal(0x2222, Manager.GetDeviceByIndex(0).Single().RelayConf);

            Assert.True(Manager.SetMasterDeviceIndex(1));
            Assert.Equal(1, Manager.GetMasterDeviceIndex());
            // Writing ErrorIndex as the master clears it, and the read then returns ErrorIndex.
            Assert.True(Manager.SetMasterDeviceIndex(CommandManager.ErrorIndex));
            Assert.Equal(CommandManager.ErrorIndex, Manager.GetMasterDeviceIndex());

            // Removing 1 moves 2 down to index 0.
            Assert.True(Manager.RemoveDevice(Remote(1)));
            Assert.Equal(2u, Manager.GetDeviceByIndex(0).Single().SerialNumber);
            Assert.True(Manager.EraseMemory());
            Assert.Equal(0, Manager.GetMemoryStatus(false).DeviceCount);
        }

        [Fact]
        public void LearningTakesRemotesPressedTwiceOnceEach()
        {
            List<RemoteDevice> learned = null;
            var presses = new Thread(() =>
            {
                // LearnDevices blocks the test thread, so the presses come from this thread after
                // a 700 ms head start.
                Thread.Sleep(700);
                // 501 is pressed twice in a row, twice over, and 502 only once; only 501 is
                // learned, and only once.
                foreach (var press in new uint[] { 501, 501, 502, 501, 501 })
                {
                    Press(press, 2);
                }
                // Cancelling ends LearnDevices, which then returns the learned list.
                Manager.CancelLearnDevice();
            });
            presses.Start();

            learned = Manager.LearnDevices();
            presses.Join();

            Assert.Equal(new uint[] { 501 }, learned.Select(d => d.SerialNumber));
            Assert.Contains(string.Format(Resources.MessageLearntRemotePresent, 501), Progress);
            // A learned remote takes an index that no remote in the project holds, also after one
            // has left the list.
            DeviceConfiguration conf = ProjectManager.CurrentProject.DeviceConfiguration;
            conf.AddWithMerge(Remote(1));
            conf.AddWithMerge(Remote(2));
            conf.RemoveRemote(conf.FindUser(1));
            // Here the learned remote gets DeviceIndex 2.
            Assert.Equal(2, conf.AddWithMerge(learned[0]).RemoteDevice.DeviceIndex);
            // The receiver mode is read from the private comm field.
            Assert.Equal(ReceiverMode.Daimonion, MainWindow.Field<SerialCommunication>(Manager, "comm").CurrentReceiverMode);
            Assert.Equal(104, Manager.GetFirmwareVersion());
        }

        [Fact]
        public void RunRelayIsLoggedAsAnEventOfThePc()
        {
            var events = new List<RemoteDeviceEvent>();
            Manager.DeviceEvent += (e, lowest, highest) => events.Add(e);

            // Relays 1 and 3 give StartedRelays 5, bits 0 and 2.
            Manager.RunRelay(Relay.Relay1, Relay.Relay3);
            // The event arrives asynchronously, so the test waits up to three seconds.
            WaitFor(() => events.Count > 0, 3000);

            Assert.Equal(0u, events[0].DeviceSerialNumber);
            Assert.Equal(5, events[0].StartedRelays);
            Assert.Equal("PC", events[0].UserName);
        }

        [Fact]
        public void MissingEventsAreFetchedAndTheEventMemoryCleared()
        {
            Manager.AddDevice(Remote(77, 0x0004));
            // Three presses of 77 give the receiver events 1 to 3.
            Press(77, 1);
            Press(77, 1);
            Press(77, 1);
            Project project = ProjectManager.CurrentProject;
            // The project already holds event 2, so only events 1 and 3 are missing.
            project.EventLog.AddEvent(new RemoteDeviceEvent(77, 2, 4, 0));
            // The project's memory status is taken from the receiver before the fetch.
            project.DeviceConfiguration.MemoryStatus = Manager.GetMemoryStatus(false);

            List<RemoteDeviceEvent> missing = Manager.RetrieveMissingEvents(false);

            Assert.Equal(new uint[] { 1, 3 }, missing.Select(e => e.EventNumber));
            Assert.All(missing, e => Assert.Equal(new object[] { 77u, (ushort)4 }, new object[] { e.DeviceSerialNumber, e.StartedRelays }));
            Assert.True(Manager.ClearEventMemory());
            MemoryStatus memory = Manager.GetMemoryStatus(false);
            // After clearing, the lowest and highest event ids are equal.
            Assert.Equal(memory.HighestEventId, memory.LowestEventId);
        }

        [Fact]
        public void ClockAndCalibrationAreSetAndReadBack()
        {
            Assert.True(Manager.SetTime());
            // Three seconds either way are allowed for the round trip.
            Assert.InRange((Manager.GetTime().Value - DateTime.Now).TotalSeconds, -3, 3);

            using (var form = new RTCCalibrationForm())
            {
                var correction = MainWindow.Field<System.Windows.Forms.NumericUpDown>(form, "numericUpDownCalibration");
                foreach (int value in new[] { 5, -7 })
                {
                    correction.Value = value;
                    // The value goes through the form's property, and a negative correction must
                    // also come back the same.
                    Assert.True(Manager.SetCalibration(form.RTCCalibrationValue));
                    Assert.Equal(value, Manager.GetCalibration());
                }
            }
        }

        [Fact]
        public void PairingNeedsTheReceiversPinAndChangesTheCipherCode()
        {
            DeviceConfiguration conf = ProjectManager.CurrentProject.DeviceConfiguration;
            // Cloned so old keeps the original code whatever GenerateCipherCode does to the array.
            uint[] old = (uint[])conf.CipherCode.Clone();
            conf.GenerateCipherCode();
            // A wrong PIN refuses pairing, so the old code is put back and still talks to the
            // receiver, as the firmware read shows.
            Assert.False(Manager.PairDevices(Common.NormalizePinCode("9999"), conf.CipherCode));
            conf.CipherCode = (uint[])old.Clone();
            Assert.Equal(104, Manager.GetFirmwareVersion());

            // The receiver's PIN is 1234 here: 0000 is refused, and 1234 changes it to 4321.
            Assert.False(Manager.SetPinCode(Common.NormalizePinCode("0000"), Common.NormalizePinCode("4321")));
            Assert.True(Manager.SetPinCode(Common.NormalizePinCode("1234"), Common.NormalizePinCode("4321")));

            conf.GenerateCipherCode();
            Assert.True(Manager.PairDevices(Common.NormalizePinCode("4321"), conf.CipherCode));
            Assert.Equal(104, Manager.GetFirmwareVersion());
            conf.CipherCode = old;
            // Back on the old code, the receiver's answer cannot be read, so the status is null.
            Assert.Null(Manager.GetMemoryStatus(false));

            // A tail shorter than a block is left as it is.
            byte[] frame = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
            // Of the twelve bytes, the last four must come out unchanged, and decrypting restores
            // all twelve.
            Cipher.Encrypt(frame);
            Assert.Equal(new byte[] { 9, 10, 11, 12 }, frame.Skip(8));
            Cipher.Decrypt(frame);
            Assert.Equal(Enumerable.Range(1, 12).Select(i => (byte)i), frame);
        }
    }
}
