/*
 * Stores the display names and 16-bit time values of four relays and raises PropertyChanged when
 * either changes. ConfigBytes packs the four times into 8 big-endian bytes in relay order, and its
 * setter reads back the same layout. Relay values map to array slots 0 to 3 through GetRelayIndex;
 * any other value maps to -1, which makes the array accessors throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace RE434Manager.Logic
{
    public class RelayConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// Public field; names default to "1" to "4".
        /// </summary>
        public string[] RelayNames = new string[] { "1", "2", "3", "4" };

        private UInt16[] relayTime = new UInt16[] { 6, 6, 6, 6 };
        public RelayConfig()
        {
        }
        public byte[] ConfigBytes
        {
            get
            {
                // Example: times {6, 6, 6, 300} give 00 06 00 06 00 06 01 2C.
                List<byte> val = new List<byte>();
                val.AddRange(Common.GetBytes(relayTime[0]));
                val.AddRange(Common.GetBytes(relayTime[1]));
                val.AddRange(Common.GetBytes(relayTime[2]));
                val.AddRange(Common.GetBytes(relayTime[3]));
                return val.ToArray();
            }
            set
            {
                // The value must hold at least 8 bytes; extra bytes are ignored.
                relayTime[0] = Common.ToUInt16(value, 0);
                relayTime[1] = Common.ToUInt16(value, 2);
                relayTime[2] = Common.ToUInt16(value, 4);
                relayTime[3] = Common.ToUInt16(value, 6);
                OnPropertyChanged("ConfigBytes");
            }
        }

        /// <summary>
        /// Returns true and raises the event only when the time actually changes.
        /// </summary>
        public bool SetRelayFunction(Relay relay, UInt16 time)
        {
            if (relayTime[GetRelayIndex(relay)] != time)
            {
                relayTime[GetRelayIndex(relay)] = time;
                OnPropertyChanged("ConfigBytes");
                return true;
            }
            return false;
        }
        public UInt16 GetRelayFunction(Relay relay)
        {
            return relayTime[GetRelayIndex(relay)];
        }

        /// <summary>
        /// Names are compared by ordinal string equality; an equal name returns false without
        /// raising the event.
        /// </summary>
        public bool SetRelayName(Relay relay, string name)
        {
            if (RelayNames[GetRelayIndex(relay)] != name)
            {
                RelayNames[GetRelayIndex(relay)] = name;
                OnPropertyChanged("RelayNames");
                return true;
            }
            return false;
        }
        public string GetRelayName(Relay relay)
        {
            return RelayNames[GetRelayIndex(relay)];
        }

        private int GetRelayIndex(Relay relay)
        {
            if (relay == Relay.Relay1)
                return 0;
            if (relay == Relay.Relay2)
                return 1;
            if (relay == Relay.Relay3)
                return 2;
            if (relay == Relay.Relay4)
                return 3;
            return -1;
        }


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
