/*
 * Holds the program's copy of one receiver's configuration: the list of remote-device users, relay
 * settings, cipher code and transmission key, access groups, memory status and the admin password
 * hash. Users is the central collection; AddWithMerge and RemoveRemote change it and keep
 * MemoryStatus.DeviceCount equal to its count, while SubstituteUserList rebuilds it from a device
 * list without touching that count. MasterDeviceIndex and FindUser look users up by device index
 * or serial number. Fletcher-16 checksums over the users' device bytes and over each access group
 * let callers compare this copy with checksums reported by the device, and
 * GetDifferentAccessGroups returns the numbers of groups that differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RE434Manager.Logic.Filter;
using System.Xml.Serialization;
using RE434Manager.Logic.AccessControl;
using System.Security.Cryptography;

namespace RE434Manager.Logic
{
    public class DeviceConfiguration
    {
        /// <summary>
        /// A new configuration starts with the hash of "Admin" as its password and fixed values for
        /// the two device config fields.
        /// </summary>
        public DeviceConfiguration()
        {
            Users = new UserList();
            RelayConfig = new RelayConfig();
            PasswordHash = Common.GetHash("Admin");
            MemoryStatus = new MemoryStatus();            
            AccessGroups = new List<AccessGroup>();
            AdditionalDeviceConfig = 255;
            VirtualDeviceRelayConfig = 18465;
        }
        public string DeviceName { get; set; }

        private UserList users;
        public UserList Users
        {
            get
            {
                return users;
            }
            set
            {
                users = value;               
            }
        }

        /// <summary>
        /// Only the serial number is stored; MasterDeviceIndex is derived from it and left out of
        /// the XML.
        /// </summary>
        public uint MasterDeviceNumber { get; set; }        
        [XmlIgnore]
        public ushort MasterDeviceIndex
        {
            get
            {
                // Returns CommandManager.ErrorIndex when no user has the master serial number.
                var user = Users.FirstOrDefault(u => u.RemoteDevice.SerialNumber == this.MasterDeviceNumber);
                if (user == null) 
                    return CommandManager.ErrorIndex;
                return user.RemoteDevice.DeviceIndex;
            }
            set
            {
                // Setting an index that no user holds clears the master serial number to 0.
                var user = Users.FirstOrDefault(u => u.RemoteDevice.DeviceIndex == value);
                if (user == null)
                    this.MasterDeviceNumber = 0;
                else
                    this.MasterDeviceNumber = user.RemoteDevice.SerialNumber;
            }
        }       

        public RelayConfig RelayConfig { get; set; }

        public byte AdditionalDeviceConfig { get; set; }

        public ushort TransmissionKey { get; set; }

        private UInt32[] cipherCode = new UInt32[4];
        /// <summary>
        /// Draws 18 random bytes: the first 16 become the four cipher words with the top bit
        /// cleared, so each is at most 0x7FFFFFFF, and the last two become TransmissionKey.
        /// BitConverter reads them in the machine's byte order. The words are written into the
        /// array CipherCode currently holds.
        /// </summary>
        public void GenerateCipherCode()
        {
            using (RandomNumberGenerator rnd = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[18];
                rnd.GetBytes(buffer);
                CipherCode[0] = BitConverter.ToUInt32(buffer, 0) & 0x7FFFFFFF;
                CipherCode[1] = BitConverter.ToUInt32(buffer, 4) & 0x7FFFFFFF;
                CipherCode[2] = BitConverter.ToUInt32(buffer, 8) & 0x7FFFFFFF;
                CipherCode[3] = BitConverter.ToUInt32(buffer, 12) & 0x7FFFFFFF;

                this.TransmissionKey = BitConverter.ToUInt16(buffer, 16);
            }
        }

        public MemoryStatus MemoryStatus { get; set; }

        /// <summary>
        /// Linear search returning the first user with that serial number, or null.
        /// </summary>
        public RemoteDeviceUser FindUser(uint serialNumber)
        {
            foreach (RemoteDeviceUser user in this.Users)
            {
                if (user.RemoteDevice.SerialNumber == serialNumber)
                {
                    return user;
                }
            }
            return null;
        }
        
        public List<AccessGroup> AccessGroups
        {
            get;
            set;
        }

        public int FirmwareVersion { get; set; }

        /// <summary>
        /// The getter hands out the stored array itself, so writes through it change this
        /// configuration.
        /// </summary>
        public UInt32[] CipherCode
        {
            get
            {
                return cipherCode;
            }
            set
            {
                cipherCode = value;
            }
        }
        /// <summary>
        /// A new serial number is appended with DeviceIndex one past the highest held, which is the
        /// count while no remote has been removed from the list. An existing one keeps its old
        /// DeviceIndex but its device object is replaced. Both cases mark the user Modified and
        /// refresh DeviceCount.
        /// </summary>
        public RemoteDeviceUser AddWithMerge(RemoteDevice device)
        {
            RemoteDeviceUser currentUser = FindUser(device.SerialNumber);
            RemoteDeviceUser result;

            if (currentUser == null)
            {
                result = new RemoteDeviceUser();
                result.RemoteDevice = device;
                result.RemoteDevice.DeviceIndex = (ushort)(Users.Count == 0 ? 0 : Users.Max(u => u.RemoteDevice.DeviceIndex) + 1);
                this.Users.Add(result);
            }
            else
            {                
                result = currentUser;
                device.DeviceIndex = result.RemoteDevice.DeviceIndex;
                result.RemoteDevice = device;
            }
            result.Modified = true;
            UpdateRemoteCount();
            return result;
        }

        public string PasswordHash { get; set; }

        /// <summary>
        /// Recomputed over all users on every read.
        /// </summary>
        public ushort DevicesChecksum
        {
            get
            {
                return GetDeviceChecksum();
            }
        }

        /// <summary>
        /// The input holds one big-endian checksum per access group, group n at offset 2n; it must
        /// have an even length and no more pairs than AccessGroups has entries. A device checksum
        /// of 0 against a default local group counts as equal. Example: {00,00,12,34} with group 0
        /// default and group 1 summing to 0x1234 returns an empty list.
        /// </summary>
        public IEnumerable<int> GetDifferentAccessGroups(IEnumerable<byte> accessDataChecksums)
        {
            List<int> result = new List<int>();

            for (int offset = 0, groupNum = 0; offset < accessDataChecksums.Count(); offset += 2, groupNum++)
            {
                UInt16 groupChecksum = Common.ToUInt16(accessDataChecksums.Skip(offset).Take(2).ToArray(), 0);

                if (groupChecksum == 0 && this.AccessGroups[groupNum].IsDefault)
                    continue; //Both default

                if (groupChecksum != this.GetAccessGroupChecksum(groupNum))
                {
                    result.Add(groupNum);
                }
            }
            return result;
        }

        /// <summary>
        /// A new user is built for every device in deviceList. Name, Description, Distinguished and
        /// the visible number are copied from the first description with the same serial number.
        /// Devices with no match stay Distinguished.
        /// </summary>
        public List<RemoteDeviceUser> MergeUserLists(List<RemoteDevice> deviceList, List<RemoteDeviceUser> descriptionList)
        {
            List<RemoteDeviceUser> result = new List<RemoteDeviceUser>();

            foreach (RemoteDevice device in deviceList)
            {
                RemoteDeviceUser user = new RemoteDeviceUser();
                user.RemoteDevice = device;
                user.Distinguished = true;
                result.Add(user);

                foreach (RemoteDeviceUser description in descriptionList)
                {
                    if (user.SerialNumber == description.SerialNumber)
                    {
                        user.Description = description.Description;
                        user.Name = description.Name;
                        user.Distinguished = description.Distinguished;
                        user.VisibleIndex = description.VisibleIndex;
                        break;
                    }
                }
            }
            return result;
        }
        public void SubstituteUserList(List<RemoteDevice> devices)
        {
            // Users are rebuilt as new objects, carrying over name, description, Distinguished and
            // visible number by serial number; devices absent from the list lose their users.
            List<RemoteDeviceUser> result = MergeUserLists(devices, new List<RemoteDeviceUser>(this.Users));
            this.Users.Clear();
            this.Users.AddRange(result);
        }

        internal void RemoveRemote(RemoteDeviceUser user)
        {
            this.Users.Remove(user);
            UpdateRemoteCount();
        }
        /// <summary>
        /// The count is cast to ushort to match the device's 16-bit field.
        /// </summary>
        private void UpdateRemoteCount()
        {
            this.MemoryStatus.DeviceCount = (ushort)this.Users.Count;
        }

        /// <summary>
        /// Sums run modulo 255 and are passed by reference, so several buffers chain into one
        /// checksum. Example: bytes {1,2} take sum1 to 1 then 3 and sum2 to 1 then 4.
        /// </summary>
        private void Fletcher16(byte[] buffer, ref UInt16 sum1, ref UInt16 sum2)
        {
            for (int i = 0; i < buffer.Length; ++i)
            {
                sum1 = (byte)((sum1 + buffer[i]) % 255);
                sum2 = (byte)((sum2 + sum1) % 255);
            }
        }

        private UInt16 GetAccessGroupChecksum(int groupIndex)
        {
            UInt16 sum1 = 0;
            UInt16 sum2 = 0;
            Fletcher16(this.AccessGroups[groupIndex].ToBytesWithAccessRanges().ToArray(), ref sum1, ref sum2);
            // sum2 forms the high byte and sum1 the low byte, so the example above gives 0x0403.
            return (UInt16)((sum2 << 8) | sum1);
        }

        private UInt16 GetDeviceChecksum()
        {
            UInt16 sum1 = 0;
            UInt16 sum2 = 0;
            // The result depends on user order, since every buffer continues the sums of the one
            // before.
            foreach (RemoteDeviceUser user in Users)
            {
                Fletcher16(user.RemoteDevice.ToByteArrayForChecksum(), ref sum1, ref sum2);
            }
            return (UInt16)((sum2 << 8) | sum1);
        }

        public ushort VirtualDeviceRelayConfig { get; set; }
    }
}
