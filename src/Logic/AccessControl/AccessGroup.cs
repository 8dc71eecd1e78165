/*
 * Holds one access-control group: seven 16-bit day entries, a relay byte, a list of time ranges
 * and a Name that raises PropertyChanged. The byte constructor reads a 15-byte header, and ranges
 * arrive afterwards, one record at a time, through AddAccessRange. ToBytes writes the header back
 * in the same order, and ToBytesWithAccessRanges appends each range's bytes after it. IsEqual and
 * Clone both work on these byte forms rather than on the objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Linq;

namespace RE434Manager.Logic.AccessControl
{
    public class AccessGroup : INotifyPropertyChanged
    {
        string name;       

        public AccessGroup()
        {
            ActiveDays = new List<UInt16>();
            AccessRanges = new List<AccessRange>();
        }

        public AccessGroup(byte[] groupData) : this()
        {
            // i takes the values 0, 2, … 12, so the seven day entries fill bytes 0-13 and the
            // relay byte is read at index 14; groupData therefore needs at least 15 bytes.
            for (int i = 0; i < (7 * 2); i += 2)
            {
                ActiveDays.Add(Common.ToUInt16(groupData, i));
            }
            Relays = groupData[14];
        }

        public void AddAccessRange(byte[] data)
        {
            AccessRanges.Add(new AccessRange(data));
        }

        public bool IsDefault
        {
            get
            {
                // A group counts as default only when every day entry is 0xFFFF and every range is
                // default. All gives true on an empty list, so a group from the parameterless
                // constructor also counts as default.
                return ActiveDays.All(d => d == 0xFFFF) && AccessRanges.All(a=>a.IsDefault);
            }
        }

        public List<AccessRange> AccessRanges { get; set; }
        public List<UInt16> ActiveDays { get; set; }
        public Byte Relays { get; set; }
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Writes the header only: day entries, then relays. Ranges and Name are left out, which is
        /// why IsEqual compares the ranges separately.
        /// </summary>
        public List<byte> ToBytes()
        {
            var ret = new List<byte>();
            foreach (UInt16 d in ActiveDays)
            {
                ret.AddRange(Common.GetBytes(d));
            }
            ret.Add(Relays);
            return ret;
        }

        public List<byte> ToBytesWithAccessRanges()
        {
            var ret = new List<byte>();
            foreach (UInt16 d in ActiveDays)
            {
                ret.AddRange(Common.GetBytes(d));
            }
            ret.Add(Relays);
            foreach (AccessRange access in AccessRanges)
            {
                ret.AddRange(access.ToBytes());
            }
            return ret;
        }

        public void CopyFrom(AccessGroup other)
        {
            // The list references are assigned, not their items, so afterwards both groups share
            // one AccessRanges list and one ActiveDays list. Clone builds independent copies
            // instead.
            this.AccessRanges = other.AccessRanges;
            this.ActiveDays = other.ActiveDays;
            this.Relays = other.Relays;
            // Going through the setter means PropertyChanged fires only when the name actually
            // differs.
            this.Name = other.Name;
        }

        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Name is not compared. Ranges are matched by position, so the same ranges in another
        /// order count as unequal.
        /// </summary>
        public bool IsEqual(AccessGroup other)
        {
            var otherBytes = other.ToBytes();
            
            var thisBytes = this.ToBytes();

            if (!thisBytes.SequenceEqual(otherBytes))
                return false;

            if (AccessRanges.Count != other.AccessRanges.Count)
                return false;

            for (int i = 0; i < AccessRanges.Count; i++)
            {
                if (!AccessRanges[i].ToBytes().SequenceEqual(other.AccessRanges[i].ToBytes()))
                    return false;
            }
            return true;
        }

        public AccessGroup Clone()
        {
            // The header makes a round trip through ToBytes and the byte constructor, which reads
            // index 14, so this group must hold seven day entries.
            var ag = new AccessGroup(this.ToBytes().ToArray());
            foreach (AccessRange range in AccessRanges)
            {
                ag.AccessRanges.Add(new AccessRange(range.ToBytes().ToArray()));
            }
            ag.Name = this.Name;
            return ag;
        }
    }
}
