/*
 * Wraps one received frame. The constructor stamps the receive time, copies the bytes and takes
 * the command from byte 3. Each property decodes the payload from offset 4 onward, and only when
 * the frame length, and for some properties the command, fits that reply. Otherwise it returns
 * null, false, 0 or CommandManager.ErrorIndex. Equality compares the raw bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RE434Manager.Logic.Communication;

namespace RE434Manager.Logic
{
    public class Transmission : IEquatable<Transmission>
    {
        public bool Received;
        public CommandType Command;
        public byte[] ReceivedBytes { get; set; }
        public DateTime Time;

        /// <summary>
        /// Leaves ReceivedBytes unset, and every decoding property and Equals read its Length, so
        /// they need the other constructor or ReceivedBytes set first.
        /// </summary>
        public Transmission()
        {
            this.Received = false;
        }

        public Transmission(List<byte> rxBuffer)
        {
            this.Time = DateTime.Now;
            this.ReceivedBytes = rxBuffer.ToArray();
            this.Received = true;

            // A frame of three bytes or fewer has no command byte and is marked Error.
            if (rxBuffer.Count > 3)
            {
                this.Command = (CommandType)rxBuffer[3];
            }
            else
            {
                this.Command = CommandType.Error;
            }
        }

        /// <summary>
        /// A 28-byte frame holds 16-bit fields at offsets 4, 6 and 16 and 32-bit fields at 8, 12
        /// and 18. The command is not checked.
        /// </summary>
        public MemoryStatus MemoryStatus
        {
            get
            {
                if (this.ReceivedBytes.Length == 28)
                {
                    return new MemoryStatus(Common.ToUInt16(this.ReceivedBytes, 4), Common.ToUInt16(this.ReceivedBytes, 6),
                        Common.ToUInt32(this.ReceivedBytes, 8), Common.ToUInt32(this.ReceivedBytes, 12), Common.ToUInt16(this.ReceivedBytes, 16), Common.ToUInt32(this.ReceivedBytes, 18));
                }

                return null;
            }

        }

        /// <summary>
        /// Single payload byte of a 12-byte frame, whatever the command.
        /// </summary>
        public byte? AdditionalConfigByte
        {
            get
            {
                if (this.ReceivedBytes.Length == 12)
                {
                    return this.ReceivedBytes[4];
                }

                return null;
            }
        }

        /// <summary>
        /// Device record starting at offset 4 of any 28-byte frame.
        /// </summary>
        public RemoteDevice RemoteDevice
        {
            get
            {
                if (this.ReceivedBytes.Length == 28)
                {
                    return new RemoteDevice(this.ReceivedBytes, 4);
                }

                return null;
            }

        }

        public UInt16 MasterDeviceIndex
        {
            get
            {
                if (this.ReceivedBytes.Length == 12)
                {
                    // The index is big-endian. For example, bytes 0x01 and 0x02 give 0x0102, which
                    // is 258. CommandManager.ErrorIndex signals that the frame had the wrong length.
                    return (UInt16)((this.ReceivedBytes[4] << 8) + this.ReceivedBytes[5]);
                }

                return CommandManager.ErrorIndex;
            }
        }

        /// <summary>
        /// A Get2Devices reply carries a second record 10 bytes after the first, at offset 14.
        /// </summary>
        public RemoteDevice RemoteDevice2
        {
            get
            {
                if (this.ReceivedBytes.Length == 28)
                {
                    if (this.Command == CommandType.Get2Devices)
                    {
                        return new RemoteDevice(this.ReceivedBytes, 14);
                    }
                }

                return null;
            }

        }

        /// <summary>
        /// A removal counts as confirmed only by a 12-byte RemoveDevice reply.
        /// </summary>
        public bool DeviceRemoved
        {
            get
            {
                if (this.Command == CommandType.RemoveDevice)
                {
                    if (this.ReceivedBytes.Length == 12)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The eight configuration bytes sit at offsets 4 to 11 of a 20-byte reply and are copied
        /// out, so the RelayConfig does not share the frame's array.
        /// </summary>
        public RelayConfig RelayConfig
        {
            get
            {
                if (this.Command == CommandType.GetRelayConfig)
                {
                    if (this.ReceivedBytes.Length == 20)
                    {
                        RelayConfig relayConfig = new RelayConfig();
                        byte[] bytes = new byte[8];
                        Array.Copy(this.ReceivedBytes, 4, bytes, 0, 8);
                        relayConfig.ConfigBytes = bytes;

                        return relayConfig;
                    }
                }

                return null;
            }
        }

        public RemoteDeviceEvent DeviceEvent
        {
            get
            {
                // The frame must hold at least 25 bytes for the 32-bit read at offset 21.
                if ((this.Command == CommandType.Event || this.Command == CommandType.GetEventById) && this.ReceivedBytes.Length >= 25)
                {
                    // Two 32-bit fields at 12 and 16, one byte at 20 and a 32-bit field at 21.
                    return new RemoteDeviceEvent(
                        Common.ToUInt32(this.ReceivedBytes, 12),
                        Common.ToUInt32(this.ReceivedBytes, 16),
                        this.ReceivedBytes[20],
                        Common.ToUInt32(this.ReceivedBytes, 21));
                }

                return null;
            }
        }

        public DateTime? DeviceTime
        {
            get
            {
                if (this.Command == CommandType.GetTime)
                {
                    // Bytes 4 to 6 are second, minute and hour, byte 7 is skipped, and bytes 8 to
                    // 10 are day, month and years since 2000. There is no length check, and
                    // out-of-range values make the DateTime constructor throw
                    // ArgumentOutOfRangeException.
                    return new DateTime(2000 + this.ReceivedBytes[10], this.ReceivedBytes[9], this.ReceivedBytes[8], this.ReceivedBytes[6], this.ReceivedBytes[5], this.ReceivedBytes[4]);
                }

                return null;
            }
        }

        /// <summary>
        /// The count is in byte 4 of a 12-byte reply to the group-and-range query; any other frame
        /// gives 0.
        /// </summary>
        public int AccessGroupCount
        {
            get
            {
                if (this.ReceivedBytes.Length == 12)
                {
                    if (this.Command == CommandType.GetAccessGroupAndRangeCount)
                    {
                        return this.ReceivedBytes[4];
                    }
                }

                return 0;
            }
        }

        #region IEquatable<Transmission> Members

        /// <summary>
        /// Compares only the raw bytes, so Command and Time play no part; two frames are equal when
        /// they have the same length and the same byte at every position.
        /// </summary>
        public bool Equals(Transmission other)
        {
            if (other == null)
            {
                return false;
            }

            if (this.ReceivedBytes.Length != other.ReceivedBytes.Length)
            {
                return false;
            }

            for (int i = 0; i < this.ReceivedBytes.Length; i++)
            {
                if (this.ReceivedBytes[i] != other.ReceivedBytes[i])
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
