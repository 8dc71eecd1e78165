/*
 * Represents one time range of an access group as a 5-byte record: a flag byte, then start and
 * stop as minute counts. In the flag byte, bit 0 is AllowAccess, bit 1 is In and bit 2 is Out. The
 * flag properties are XmlIgnore, so XML keeps only MetaData and the times.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace RE434Manager.Logic.AccessControl
{
    public class AccessRange
    {
        public AccessRange()
        {
            Start = new TimeOfDay { TotalMinutes = 0 };
            // 60*60*24-1 is 86399, far above 1440, so TimeOfDay clamps it and Stop becomes 1440
            // minutes (Hour 24, Minute 0).
            Stop = new TimeOfDay { TotalMinutes = 60*60*24-1 };
        }
        public AccessRange(byte[] data)
        {
            // The flag byte is at offset 0, start is read at offset 1 and stop at offset 3,
            // matching the order ToBytes writes.
            MetaData = data[0];
            Start = new TimeOfDay { TotalMinutes = Common.ToUInt16(data, 1) };
            Stop = new TimeOfDay { TotalMinutes = Common.ToUInt16(data, 1 + 2) };
        }

        public bool IsDefault
        {
            get
            {
                // Default means all three flag bits are set and both times are 1440. The
                // parameterless constructor leaves MetaData at 0 and Start at 0, so its result is
                // not default.
                return ((MetaData & 7) == 7) && Start.TotalMinutes == (60 * 24) && Stop.TotalMinutes == (60*24);
            }
        }

        public TimeOfDay Start { get; set; }
        public TimeOfDay Stop { get; set; }

        public Byte MetaData { get; set; }

        [XmlIgnore]
        public bool In
        {
            get { return ((MetaData & 2) != 0); }
            set
            {
                // Clears the bit first, then sets it only for true, so the other flag bits stay as
                // they were.
                MetaData = (byte)(MetaData & ~2);
                if (value)
                    MetaData = (byte)(MetaData | 2);
            }
        }

        [XmlIgnore]
        public bool Out
        {
            get { return ((MetaData & 4) != 0); }
            set
            {
                MetaData = (byte)(MetaData & ~4);
                if (value)
                    MetaData = (byte)(MetaData | 4);
            }
        }

        [XmlIgnore]
        public bool AllowAccess
        {
            get { return ((MetaData & 1) != 0); }
            set
            {
                MetaData = (byte)(MetaData & ~1);
                if (value)
                    MetaData = (byte)(MetaData | 1);
            }
        }

        internal List<byte> ToBytes()
        {
            var ret = new List<byte> { MetaData };

            ret.AddRange(Common.GetBytes((UInt16)Start.TotalMinutes));
            ret.AddRange(Common.GetBytes((UInt16)Stop.TotalMinutes));

            return ret;
        }
    }
}
