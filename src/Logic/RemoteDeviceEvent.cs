/*
 * Represents one event reported by a remote device: its serial number, event number, which relays
 * started and when. The display properties resolve against ProjectManager.CurrentProject on every
 * read: DeviceUser finds the user by serial number, UserName and DeviceIndex derive from it, and
 * StartedRelaysText turns the relay bit mask into names. CompareTo orders events by EventNumber,
 * so sorting follows the device's numbering, not EventTime.
 */
using System;
using System.Linq;
using System.Text;
using RE434Manager.Logic.ProjectManagement;

namespace RE434Manager.Logic
{
    public class RemoteDeviceEvent : IComparable<RemoteDeviceEvent>
    {
        public DateTime EventTime { get; set; }
        public string EventTimeString 
        {
            get
            {
                // "G" is the current culture's general short-date and long-time pattern.
                return this.EventTime.ToString("G");
            }
        }
        public UInt32 DeviceSerialNumber { get; set; }
        public UInt16 StartedRelays { get; set; }
        public string StartedRelaysText 
        {
            get
            {
                StringBuilder result = new StringBuilder();
                // Only the exact values 0x10 and 0x20 give the status words; a mask that adds
                // other bits to them gets neither.
                if (this.StartedRelays == 0x10)
                    result.Append("Reset");
                if (this.StartedRelays == 0x20)
                    result.Append("Low power");
                result.Append(GetRelayNameIfStarted(Relay.Relay1));
                result.Append(GetRelayNameIfStarted(Relay.Relay2));
                result.Append(GetRelayNameIfStarted(Relay.Relay3));
                result.Append(GetRelayNameIfStarted(Relay.Relay4));
                return result.ToString();
            }
        }

        public UInt32 EventNumber { get; set; }
        public RemoteDeviceUser DeviceUser 
        {
            get
            {
                // Searches the current project's user list on every read, so a user added or
                // removed later is reflected.
                return ProjectManager.CurrentProject.DeviceConfiguration.FindUser(this.DeviceSerialNumber);
            }
        } 

        public bool IsRegistered { get; set; }
        public string UserName 
        {
            get
            {
                if (this.DeviceUser != null)
                    return this.DeviceUser.Name;
                // With no matching user, serial number 0 is shown as "PC" and any other as an
                // empty name.
                if (DeviceSerialNumber == 0)
                    return "PC";
                return "";
            }
        }

        public int DeviceIndex 
        {
            get
            {
                if (this.DeviceUser == null || this.DeviceUser.RemoteDevice == null)
                    return 0;
                return this.DeviceUser.VisibleIndex;
            }
        }
        public RemoteDeviceEvent()
        {
        }
        /// <summary>
        /// date counts seconds from Common.StartingDate. Only this constructor sets IsRegistered;
        /// the parameterless one leaves it false.
        /// </summary>
        public RemoteDeviceEvent(UInt32 deviceSerialNumber, UInt32 eventNumber, UInt16 startedRelays, UInt32 date)
        {
            this.EventTime = Common.StartingDate.AddSeconds(date);
            this.DeviceSerialNumber = deviceSerialNumber;
            this.EventNumber = eventNumber;
            this.StartedRelays = startedRelays;
            this.IsRegistered = true;
        }
        private string GetRelayNameIfStarted(Relay relay)
        {
            // Every bit of the relay value must be set in StartedRelays.
            if ((this.StartedRelays & (int)relay) == (int)relay)
            {
                return ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(relay) + " ";
            }
            return "";
        }

        
        public int CompareTo(RemoteDeviceEvent other)
        {
            // A null event sorts before any real one.
            if (other == null)
                return 1;
            return this.EventNumber.CompareTo(other.EventNumber);
        }
    }
}
