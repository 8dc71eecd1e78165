/*
 * Stores a time of day as Hour and Minute, with TotalMinutes converting in both directions; only
 * TotalMinutes is serialized to XML.
 */
using System.Xml.Serialization;

namespace RE434Manager.Logic.AccessControl
{
    public class TimeOfDay
    {
        public TimeOfDay()
        {

        }

        [XmlIgnore]
        public int Hour { get; set; }
        [XmlIgnore]
        public int Minute { get; set; }

        public int TotalMinutes
        {
            get
            {
                return (Hour * 60) + Minute;
            }
            set 
            {
                // Anything above 1440 becomes 1440; for example, 86399 gives Hour 24 and Minute 0.
                if (value > 1440)
                    value=1440;
                Hour = value / 60;
                Minute = value % 60;
            }
        }



    }
}
