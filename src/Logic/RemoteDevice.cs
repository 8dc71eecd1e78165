using System;
using System.Collections.Generic;

namespace RE434Manager.Logic
{
    /// <summary>
    /// One remote as the receiver stores it. The record is 17 bytes: serial number, encrypted
    /// part, relay configuration, access groups, then the validity dates as 24-bit minutes from
    /// Common.StartingDate. Two remotes are equal when their serial numbers are.
    /// </summary>
    public class RemoteDevice : IEquatable<RemoteDevice>
    {
        private bool spacePlus;

        /// <summary>
        /// A new remote drives one relay per button and is valid for the whole range the receiver
        /// can hold.
        /// </summary>
        public RemoteDevice()
        {
            RelayConf = 0x4821;
            ValidFrom = Common.StartingDate;
            ValidTo = Common.MaxValidTo;
        }

        /// <summary>
        /// Reads a KeeLoq frame: header, length, encrypted part at 3, then the serial number in
        /// the low 28 bits and the pressed buttons in the top 4 bits of the word at 7.
        /// </summary>
        public RemoteDevice(byte[] keeloqFrame) : this()
        {
            EncryptedPart = Common.ToUInt32(keeloqFrame, 3);
            uint serialAndButtons = Common.ToUInt32(keeloqFrame, 7);
            SerialNumber = serialAndButtons & 0x0FFFFFFF;
            spacePlus = (serialAndButtons >> 28) != 0;
        }

        /// <summary>
        /// Reads a stored record starting at offset.
        /// </summary>
        public RemoteDevice(byte[] data, int offset)
        {
            SerialNumber = Common.ToUInt32(data, offset);
            EncryptedPart = Common.ToUInt32(data, offset + 4);
            RelayConf = Common.ToUInt16(data, offset + 8);
            AccessGroups = data[offset + 10];
            ValidFrom = Common.StartingDate.AddMinutes(Common.ToUInt24(data, offset + 11));
            ValidTo = Common.StartingDate.AddMinutes(Common.ToUInt24(data, offset + 14));
        }

        public uint SerialNumber { get; set; }
        public uint EncryptedPart { get; set; }
        public ushort RelayConf { get; set; }
        public byte AccessGroups { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public ushort DeviceIndex { get; set; }
        public ushort DeviceDisplayIndex { get; set; }
        public bool Modified { get; set; }
        public bool Distinguished { get; set; }

        /// <summary>
        /// True when a KeeLoq frame carried a pressed button.
        /// </summary>
        public bool SpacePlus
        {
            get
            {
                return spacePlus;
            }
        }

        public byte[] ToByteArray()
        {
            List<byte> bytes = new List<byte>(Common.GetBytes(SerialNumber));
            bytes.AddRange(Common.GetBytes(EncryptedPart));
            bytes.AddRange(Common.GetRange(ToByteArrayForChecksum(), 4, 12));
            return bytes.ToArray();
        }

        /// <summary>
        /// The record less the encrypted part, which changes with every press.
        /// </summary>
        public byte[] ToByteArrayForChecksum()
        {
            List<byte> bytes = new List<byte>(Common.GetBytes(SerialNumber));
            bytes.AddRange(Common.GetBytes(RelayConf));
            bytes.Add(AccessGroups);
            bytes.AddRange(Common.GetBytesFromUint24(Common.GetMinutesFromStart(ValidFrom)));
            bytes.AddRange(Common.GetBytesFromUint24(Common.GetMinutesFromStart(ValidTo)));
            return bytes.ToArray();
        }

        public bool Equals(RemoteDevice other)
        {
            return other != null && other.SerialNumber == SerialNumber;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RemoteDevice);
        }

        public override int GetHashCode()
        {
            return SerialNumber.GetHashCode();
        }
    }
}
