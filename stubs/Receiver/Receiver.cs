// The receiver stand-in: a plain program that plays the radio receiver device, which these
// machines lack, on one end of a pseudo-terminal pair made by socat. It speaks the wire format of
// shared/protocol.md with its own code (it does not use the program's assembly) and answers every
// command from what it holds. It prints each command it handles and each press, one line each.
//
//   mono Receiver.exe <pty> [<fifo>]        (fifo defaults to /tmp/re434-receiver)
//
// Remote presses come through the named pipe, which it creates:
//   echo "press <serial> <button>" > /tmp/re434-receiver       (button 1-4)
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace ReceiverStandIn
{
    /// <summary>
    /// Command types on the line, as in the program's CommandType.
    /// </summary>
    enum Command
    {
        /// <summary>
        /// Value 0 is named Test here, while the program's CommandType calls it None; all the other
        /// names and values match.
        /// </summary>
        Test = 0, GetMemoryStatus, GetDevice, GetRelayConfig, RemoveDevice, StoreDevice, StoreRelayConfig, ClearMemory,
        RunRelay, Confirm, Error, Event, GetDevicesChecksum, GetFirmwareVersion, Get2Devices, GetMasterIndex,
        SetMasterIndex, SetAdditionalConfig, GetAdditionalConfig, SetEncryptionCode, GetEventById, GetTime, SetTime,
        GetAccessRange, SetAccessRange, GetAccessGroupAndRangeCount, GetAccessGroupData, SetAccessGroupData,
        GetAccessDataChecksum, ClearEventLog, SetPinCode, UnlockPairDevices, GetCalibration, SetCalibration
    }

    class Receiver
    {
        const int RemoteCapacity = 1000;
        const int EventCapacity = 256;
        const int GroupCount = 8;
        const int RangesPerGroup = 4;
        const uint Firmware = 104;
        const string Pin = "1234";
        static readonly DateTime StartingDate = new DateTime(2013, 1, 1);

        static readonly object sync = new object();
        static FileStream line;
        // Set by the mode switch CF 08 (learning remotes), cleared by CF 00 (normal mode).
        static bool learnMode;
        static uint[] code = new uint[4];
        static byte[] pin = Pin.Select(c => (byte)c).Concat(new byte[8]).Take(8).ToArray();
        static bool unlocked;
        // 17-byte remote records in index order.
        static List<byte[]> remotes = new List<byte[]>();
        static byte[] relayConfig = { 0, 6, 0, 6, 0, 6, 0, 6 };
        static byte additionalConfig = 255;
        static ushort masterIndex = 0xFFFF;
        // Per group the 15 header bytes, then 5 bytes per range.
        static byte[][] groups = new byte[GroupCount][];
        static bool[] groupWritten = new bool[GroupCount];
        // 13 bytes each, laid out as an event frame from [12]: serial, id, relay bits, time.
        static List<byte[]> events = new List<byte[]>();
        // Ids start at 1: a new event log in the program takes 0 as its last id and skips it.
        static uint nextEventId = 1;
        static TimeSpan clockOffset;
        static uint lastFailedLearn;
        static byte calibration;
        static Random random = new Random();

        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: mono Receiver.exe <pty> [<fifo>]");
                return;
            }
            string fifo = args.Length > 1 ? args[1] : "/tmp/re434-receiver";
            for (int g = 0; g < GroupCount; g++)
            {
                groups[g] = Enumerable.Repeat((byte)0xFF, 14).Concat(new byte[1])
                    .Concat(Enumerable.Repeat(new byte[] { 7, 0x05, 0xA0, 0x05, 0xA0 }, RangesPerGroup).SelectMany(r => r))
                    .ToArray();
            }
            if (!File.Exists(fifo))
            {
                Process.Start("mkfifo", fifo).WaitForExit();
            }

            var input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            line = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            new Thread(() => ReadPresses(fifo)) { IsBackground = true }.Start();
            Console.WriteLine("receiver stand-in on {0}: PIN {1}, firmware {2}, cipher code 0 0 0 0, "
                + "{3} access groups of {4} ranges, room for {5} remotes and {6} events",
                args[0], Pin, Firmware, GroupCount, RangesPerGroup, RemoteCapacity, EventCapacity);
            Console.WriteLine("press a remote with: echo \"press <serial> <button>\" > {0}", fifo);

            try
            {
                while (true)
                {
                    byte first = Read(input);
                    lock (sync)
                    {
                        if (first == 0xCF)
                        {
                            learnMode = Read(input) == 0x08;
                            Console.WriteLine("mode switch: {0} mode", learnMode ? "learn" : "normal");
                            Send(0xF0, 0xF0);
                        }
                        else if (first == 0xC0)
                        {
                            byte[] frame = new byte[Read(input)];
                            for (int i = 0; i < frame.Length; i++)
                            {
                                frame[i] = Read(input);
                            }
                            Handle(frame);
                        }
                        else
                        {
                            Console.WriteLine("stray byte {0:X2} skipped", first);
                        }
                    }
                }
            }
            catch (IOException)
            {
                Console.WriteLine("line closed");
            }
        }

        /// <summary>
        /// Reads one byte from the line and undoes its bit inversion.
        /// </summary>
        static byte Read(FileStream input)
        {
            int b = input.ReadByte();
            if (b < 0)
            {
                throw new EndOfStreamException();
            }
            return Invert((byte)b);
        }

        /// <summary>
        /// Complements each bit and reverses their order, as SerialCommunication.Invert does.
        /// </summary>
        static byte Invert(byte b)
        {
            int inverted = 0;
            for (int i = 0; i < 8; i++)
            {
                if ((b & (1 << i)) == 0)
                {
                    inverted |= 0x80 >> i;
                }
            }
            return (byte)inverted;
        }

        /// <summary>
        /// Writes one frame, inverted, in one write, then pauses so that the next frame arrives
        /// apart from it.
        /// </summary>
        static void Send(params byte[] frame)
        {
            byte[] inverted = frame.Select(Invert).ToArray();
            line.Write(inverted, 0, inverted.Length);
            line.Flush();
            Thread.Sleep(20);
        }

        /// <summary>
        /// Takes one PC frame after C0 and its length: type, block, checksum.
        /// </summary>
        static void Handle(byte[] frame)
        {
            if (frame.Length < 2
                || frame.Take(frame.Length - 1).Aggregate(0, (sum, b) => sum + b) % 256 != frame[frame.Length - 1])
            {
                Console.WriteLine("frame with a wrong checksum ignored");
                return;
            }
            var type = (Command)frame[0];
            if (type == Command.Test)
            {
                Console.WriteLine("test frame");
                Send(0xF0, 0xF0);
                return;
            }
            byte[] block = frame.Skip(1).Take(frame.Length - 2).ToArray();
            if (type != Command.SetEncryptionCode && type != Command.UnlockPairDevices)
            {
                Cipher(block, false);
            }
            if (block.Length < 8 || block[0] != frame[0])
            {
                Console.WriteLine("{0}: block not readable with the current cipher code, ignored", type);
                return;
            }
            Console.WriteLine("{0}: {1}", type, Answer(type, block.Skip(3).ToArray()));
        }

        /// <summary>
        /// Carries out one command, with its arguments after the key, sends the reply and returns
        /// what was done.
        /// </summary>
        static string Answer(Command type, byte[] a)
        {
            int index;
            switch (type)
            {
                case Command.GetMemoryStatus:
                    Reply(type, 28, U16(RemoteCapacity), U16(remotes.Count), U32(LowestEventId()), U32(nextEventId),
                        U16(EventCapacity), U32(lastFailedLearn));
                    return string.Format("{0} remotes, events {1} to {2}, last failed learn {3}",
                        remotes.Count, LowestEventId(), nextEventId, lastFailedLearn);
                case Command.GetDevice:
                    index = ToU16(a, 0);
                    if (index >= remotes.Count)
                    {
                        return Refuse(type, "no remote at index " + index);
                    }
                    Reply(type, 28, remotes[index]);
                    return string.Format("index {0}: remote {1}", index, ToU32(remotes[index], 0));
                case Command.GetRelayConfig:
                    Reply(type, 20, relayConfig);
                    return Hex(relayConfig);
                case Command.RemoveDevice:
                    index = remotes.FindIndex(r => ToU32(r, 0) == ToU32(a, 0));
                    if (index < 0)
                    {
                        return Refuse(type, "no remote " + ToU32(a, 0));
                    }
                    remotes.RemoveAt(index);
                    Reply(type, 12);
                    return string.Format("remote {0} removed from index {1}", ToU32(a, 0), index);
                case Command.StoreDevice:
                    byte[] record = a.Take(17).ToArray();
                    index = remotes.FindIndex(r => ToU32(r, 0) == ToU32(record, 0));
                    if (index < 0 && remotes.Count >= RemoteCapacity)
                    {
                        return Refuse(type, "memory full");
                    }
                    if (index < 0)
                    {
                        index = remotes.Count;
                        remotes.Add(record);
                    }
                    remotes[index] = record;
                    Reply(type, 12);
                    return string.Format("remote {0} at index {1}", ToU32(record, 0), index);
                case Command.StoreRelayConfig:
                    relayConfig = a.Take(8).ToArray();
                    Reply(type, 12);
                    return Hex(relayConfig);
                case Command.ClearMemory:
                    remotes.Clear();
                    masterIndex = 0xFFFF;
                    Reply(type, 12);
                    return "remote memory erased";
                case Command.RunRelay:
                    Reply(type, 12);
                    // The event follows once the relays have run, well apart from the reply, so
                    // that a program reading the line late does not get both in one read.
                    Thread.Sleep(200);
                    return string.Format("relays {0}, {1}", Relays(a[0]), LogEvent(0, a[0]));
                case Command.GetDevicesChecksum:
                    ushort checksum = Fletcher16(remotes.SelectMany(r => r.Take(4).Concat(r.Skip(8))));
                    Reply(type, 12, U16(checksum));
                    return string.Format("{0:X4} over {1} remotes", checksum, remotes.Count);
                case Command.GetFirmwareVersion:
                    Reply(type, 12, U32(Firmware));
                    return Firmware.ToString();
                case Command.GetMasterIndex:
                    Reply(type, 12, U16(masterIndex));
                    return masterIndex.ToString();
                case Command.SetMasterIndex:
                    index = ToU16(a, 0);
                    if (index != 0xFFFF && index >= remotes.Count)
                    {
                        return Refuse(type, "no remote at index " + index);
                    }
                    masterIndex = (ushort)index;
                    Reply(type, 12);
                    return index.ToString();
                case Command.GetAdditionalConfig:
                    Reply(type, 12, new[] { additionalConfig });
                    return additionalConfig.ToString();
                case Command.SetAdditionalConfig:
                    additionalConfig = a[0];
                    Reply(type, 12);
                    return additionalConfig.ToString();
                case Command.UnlockPairDevices:
                    unlocked = a.Take(8).SequenceEqual(pin);
                    if (!unlocked)
                    {
                        return Refuse(type, "wrong PIN");
                    }
                    Reply(type, 12);
                    return "PIN right, the next SetEncryptionCode is taken";
                case Command.SetEncryptionCode:
                    if (!unlocked)
                    {
                        return Refuse(type, "not unlocked");
                    }
                    unlocked = false;
                    code = Enumerable.Range(0, 4).Select(i => ToU32(a, 4 * i)).ToArray();
                    Reply(type, 12);
                    return "new cipher code " + string.Join(" ", code);
                case Command.GetEventById:
                    byte[] stored = events.Find(e => ToU32(e, 4) == ToU32(a, 0));
                    if (stored == null)
                    {
                        return Refuse(type, "no event " + ToU32(a, 0));
                    }
                    Reply(type, 28, U32(LowestEventId()), U32(nextEventId), stored);
                    return "event " + ToU32(a, 0);
                case Command.GetTime:
                    DateTime now = DateTime.Now + clockOffset;
                    Reply(type, 12, new[] { (byte)now.Second, (byte)now.Minute, (byte)now.Hour, (byte)now.DayOfWeek,
                        (byte)now.Day, (byte)now.Month, (byte)(now.Year - 2000) });
                    return now.ToString("yyyy-MM-dd HH:mm:ss");
                case Command.SetTime:
                    DateTime time;
                    try
                    {
                        time = new DateTime(2000 + a[6], a[5], a[4], a[2], a[1], a[0]);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        return Refuse(type, "no such time");
                    }
                    clockOffset = time - DateTime.Now;
                    Reply(type, 12);
                    return time.ToString("yyyy-MM-dd HH:mm:ss");
                case Command.GetAccessRange:
                    if (a[0] >= GroupCount || a[1] >= RangesPerGroup)
                    {
                        return Refuse(type, "no such group or range");
                    }
                    Reply(type, 28, groups[a[0]].Skip(15 + 5 * a[1]).Take(20).ToArray());
                    return string.Format("group {0} from range {1}", a[0], a[1]);
                case Command.SetAccessRange:
                    // The frame carries the index of its last range; frames hold ranges 0-2, 3-5...
                    int firstRange = a[1] - a[1] % 3;
                    if (a[0] >= GroupCount || a[1] >= RangesPerGroup)
                    {
                        return Refuse(type, "no such group or range");
                    }
                    Array.Copy(a, 2, groups[a[0]], 15 + 5 * firstRange, 5 * (a[1] - firstRange + 1));
                    groupWritten[a[0]] = true;
                    Reply(type, 12);
                    return string.Format("group {0} ranges {1} to {2}", a[0], firstRange, a[1]);
                case Command.GetAccessGroupAndRangeCount:
                    Reply(type, 12, new byte[] { GroupCount, RangesPerGroup });
                    return string.Format("{0} groups of {1} ranges", GroupCount, RangesPerGroup);
                case Command.GetAccessGroupData:
                    if (a[0] >= GroupCount)
                    {
                        return Refuse(type, "no group " + a[0]);
                    }
                    Reply(type, 20, groups[a[0]].Take(15).ToArray());
                    return "group " + a[0];
                case Command.SetAccessGroupData:
                    if (a[0] >= GroupCount)
                    {
                        return Refuse(type, "no group " + a[0]);
                    }
                    Array.Copy(a, 1, groups[a[0]], 0, 15);
                    groupWritten[a[0]] = true;
                    Reply(type, 12);
                    return "group " + a[0];
                case Command.GetAccessDataChecksum:
                    ushort[] sums = Enumerable.Range(0, GroupCount)
                        .Select(g => groupWritten[g] ? Fletcher16(groups[g]) : (ushort)0).ToArray();
                    Reply(type, 28, sums.SelectMany(s => U16(s)).ToArray());
                    return string.Join(" ", sums.Select(s => s.ToString("X4")));
                case Command.ClearEventLog:
                    events.Clear();
                    Reply(type, 12);
                    return "event memory cleared";
                case Command.SetPinCode:
                    bool matched = a.Take(8).SequenceEqual(pin);
                    if (matched)
                    {
                        pin = a.Skip(8).Take(8).ToArray();
                    }
                    Reply(type, 12, new[] { (byte)(matched ? 1 : 0) });
                    return matched ? "PIN changed" : "old PIN wrong, PIN kept";
                case Command.GetCalibration:
                    Reply(type, 12, new[] { calibration });
                    return calibration.ToString();
                case Command.SetCalibration:
                    calibration = a[0];
                    Reply(type, 12);
                    return calibration.ToString();
                default:
                    return Refuse(type, "unknown command");
            }
        }

        static string Refuse(Command type, string reason)
        {
            Reply(Command.Error, 12, new[] { (byte)type });
            return "refused (Error): " + reason;
        }

        /// <summary>
        /// Sends a reply or event frame of 12, 20 or 28 bytes: C0 C0, length, the block [type,
        /// data, zero padding] encrypted with the cipher code, then the sum of the block.
        /// </summary>
        static void Reply(Command type, int size, params byte[][] data)
        {
            byte[] block = new byte[size - 4];
            block[0] = (byte)type;
            data.SelectMany(d => d).ToArray().CopyTo(block, 1);
            Cipher(block, true);
            Send(new byte[] { 0xC0, 0xC0, (byte)(block.Length + 1) }.Concat(block)
                .Concat(new[] { (byte)block.Aggregate(0, (sum, b) => sum + b) }).ToArray());
        }

        /// <summary>
        /// Stores an event with the receiver's time, sends it as an Event frame and returns its
        /// description.
        /// </summary>
        static string LogEvent(uint serial, int relays)
        {
            uint seconds = (uint)(DateTime.Now + clockOffset - StartingDate).TotalSeconds;
            byte[] stored = U32(serial).Concat(U32(nextEventId++)).Concat(new[] { (byte)relays }).Concat(U32(seconds))
                .ToArray();
            events.Add(stored);
            if (events.Count > EventCapacity)
            {
                events.RemoveAt(0);
            }
            Reply(Command.Event, 28, U32(LowestEventId()), U32(nextEventId), stored);
            return string.Format("event {0} sent", nextEventId - 1);
        }

        static uint LowestEventId()
        {
            return events.Count > 0 ? ToU32(events[0], 4) : nextEventId;
        }

        /// <summary>
        /// Reads press lines from the named pipe. It is opened for writing too, so it never ends
        /// between writers.
        /// </summary>
        static void ReadPresses(string fifo)
        {
            var reader = new StreamReader(new FileStream(fifo, FileMode.Open, FileAccess.ReadWrite));
            string text;
            while ((text = reader.ReadLine()) != null)
            {
                string[] words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                uint serial;
                int button;
                if (words.Length == 3 && words[0] == "press" && uint.TryParse(words[1], out serial)
                    && int.TryParse(words[2], out button) && button >= 1 && button <= 4)
                {
                    lock (sync)
                    {
                        Press(serial & 0x0FFFFFFF, button);
                    }
                }
                else if (words.Length > 0)
                {
                    Console.WriteLine("not understood: {0} (use: press <serial> <button>)", text);
                }
            }
        }

        static void Press(uint serial, int button)
        {
            if (learnMode)
            {
                // A real remote sends a new encrypted part with every press.
                uint encrypted = (uint)random.Next();
                Send(new byte[] { 0xC0, 0xC0, 8 }.Concat(U32(encrypted)).Concat(U32(serial | (1u << (27 + button))))
                    .ToArray());
                Console.WriteLine("press {0} button {1}: remote frame sent, encrypted part {2:X8}",
                    serial, button, encrypted);
                return;
            }
            byte[] remote = remotes.Find(r => ToU32(r, 0) == serial);
            if (remote == null)
            {
                lastFailedLearn = (uint)(DateTime.Now + clockOffset - StartingDate).TotalSeconds;
                Console.WriteLine("press {0} button {1}: unknown remote, last failed learn time set", serial, button);
                return;
            }
            // RelayConf nibbles: button 1 bits 0-3, button 2 bits 4-7, button 3 bits 12-15,
            // button 4 bits 8-11.
            int relays = (ToU16(remote, 8) >> new[] { 0, 4, 12, 8 }[button - 1]) & 0x0F;
            Console.WriteLine("press {0} button {1}: relays {2}, {3}",
                serial, button, Relays(relays), LogEvent(serial, relays));
        }

        static string Relays(int bits)
        {
            string names = string.Join(",", Enumerable.Range(0, 4).Where(i => (bits & (1 << i)) != 0)
                .Select(i => (i + 1).ToString()));
            return names.Length > 0 ? names : "none";
        }

        /// <summary>
        /// The same 32-round 64-bit block cipher as the program's, on big-endian words, keyed with
        /// the receiver's cipher code. Works in place on whole 8-byte blocks.
        /// </summary>
        static void Cipher(byte[] data, bool encrypt)
        {
            const uint delta = 0x9E3779B9;
            for (int i = 0; i + 8 <= data.Length; i += 8)
            {
                uint v0 = ToU32(data, i);
                uint v1 = ToU32(data, i + 4);
                uint sum = encrypt ? 0 : 0xC6EF3720;
                for (int round = 0; round < 32; round++)
                {
                    if (encrypt)
                    {
                        sum += delta;
                        v0 += ((v1 << 4) + code[0]) ^ (v1 + sum) ^ ((v1 >> 5) + code[1]);
                        v1 += ((v0 << 4) + code[2]) ^ (v0 + sum) ^ ((v0 >> 5) + code[3]);
                    }
                    else
                    {
                        v1 -= ((v0 << 4) + code[2]) ^ (v0 + sum) ^ ((v0 >> 5) + code[3]);
                        v0 -= ((v1 << 4) + code[0]) ^ (v1 + sum) ^ ((v1 >> 5) + code[1]);
                        sum -= delta;
                    }
                }
                U32(v0).CopyTo(data, i);
                U32(v1).CopyTo(data, i + 4);
            }
        }

        /// <summary>
        /// Fletcher-16 as DeviceConfiguration computes it: sums modulo 255, sum2 in the high byte.
        /// </summary>
        static ushort Fletcher16(IEnumerable<byte> data)
        {
            int sum1 = 0;
            int sum2 = 0;
            foreach (byte b in data)
            {
                sum1 = (sum1 + b) % 255;
                sum2 = (sum2 + sum1) % 255;
            }
            return (ushort)((sum2 << 8) | sum1);
        }

        static byte[] U16(int value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        static byte[] U32(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        static ushort ToU16(byte[] data, int index)
        {
            return (ushort)((data[index] << 8) | data[index + 1]);
        }

        static uint ToU32(byte[] data, int index)
        {
            return (uint)((data[index] << 24) | (data[index + 1] << 16) | (data[index + 2] << 8) | data[index + 3]);
        }

        static string Hex(byte[] data)
        {
            return BitConverter.ToString(data).Replace('-', ' ');
        }
    }
}
