/*
 * Wraps a RemoteDevice with the name and description shown to the user. VisibleIndex,
 * Distinguished, Modified and SerialNumber read or write the wrapped device, so assigning a new
 * RemoteDevice replaces those values too. The ButtonNConfig properties cut 4-bit slices out of
 * RelayConf and format them as relay names through Common, and ConfiguredGroups lists access group
 * numbers from the device's bit mask. Only Name, VisibleIndex and RemoteDevice raise
 * PropertyChanged, and CompareTo orders users by VisibleIndex ascending.
 */
using System;
using System.ComponentModel;
using RE434Manager.Logic.ProjectManagement;
using System.Xml.Serialization;

namespace RE434Manager.Logic
{
    public class RemoteDeviceUser : INotifyPropertyChanged, IComparable<RemoteDeviceUser>
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private RemoteDevice remoteDevice;        
        private string name;

        public RemoteDeviceUser()
        {
            // A device exists from the start, so the forwarding properties have something to read.
            this.remoteDevice = new RemoteDevice();
            this.VisibleIndex = 0;
        }

        public RemoteDevice RemoteDevice 
        {
            get
            {
                return remoteDevice;
            }
            set
            {
                this.remoteDevice = value;
                // The change is announced as SerialNumber because that property reads the device.
                OnPropertyChanged("SerialNumber");
            }
        }

        public ushort VisibleIndex
        {
            get
            {
                // The getter falls back to 0 without a device, while the setter throws.
                if (this.remoteDevice != null)
                    return this.remoteDevice.DeviceDisplayIndex;
                return 0;
            }
            set
            {
                if (this.remoteDevice != null)
                    this.remoteDevice.DeviceDisplayIndex = value;
                else
                    throw new Exception("Użytkownik nie ma powiązanego urządzenia");
                OnPropertyChanged("VisibleIndex");
            }
        }        

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Description { get; set; }

        public uint SerialNumber 
        {
            get
            {
                return this.RemoteDevice.SerialNumber;
            }
        }
        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        [XmlIgnore]
        public bool Distinguished 
        {
            get
            {
                return this.remoteDevice.Distinguished;
            }
            set
            {
                this.remoteDevice.Distinguished = value;
            }
        }

        [XmlIgnore]
        public bool Modified 
        {
            get
            {
                return this.remoteDevice.Modified;
            }
            set
            {
                this.remoteDevice.Modified = value;
            }
        }

        /// <summary>
        /// Button 1 uses bits 0 to 3 of RelayConf. Example: RelayConf 0x2301 gives the name of
        /// relay 1.
        /// </summary>
        [XmlIgnore]
        public string Button1Config
        {
            get
            {
                return Common.GetFunctionNamesForRelayConfig(this.RemoteDevice.RelayConf & 0x000F);
            }
        }

        /// <summary>
        /// Button 2 uses bits 4 to 7; for 0x2301 that is 0, so the text is empty.
        /// </summary>
        [XmlIgnore]
        public string Button2Config
        {
            get
            {
                return Common.GetFunctionNamesForRelayConfig((this.RemoteDevice.RelayConf >> 4) & 0x000F);
            }
        }

        /// <summary>
        /// Button 3 uses bits 12 to 15 and button 4 bits 8 to 11, the two crossed relative to their
        /// numbers; for 0x2301 button 3 gets relay 2 and button 4 relays 1 and 2.
        /// </summary>
        [XmlIgnore]
        public string Button3Config
        {
            get
            {
                return Common.GetFunctionNamesForRelayConfig((this.RemoteDevice.RelayConf >> 12) & 0x000F);
            }
        }

       [XmlIgnore]
        public string Button4Config
       {
            get
            {
                return Common.GetFunctionNamesForRelayConfig((this.RemoteDevice.RelayConf >> 8) & 0x000F);
            }
        }

        [XmlIgnore]
        public string ConfiguredGroups
        {
            get
            {
                string groups = "";
                if (this.RemoteDevice != null)
                {
                    int accessGroups = this.RemoteDevice.AccessGroups;
                    // Only as many bits as the current project has access groups are tested, and
                    // groups are numbered from 1: mask 0b101 with three groups gives "1 3 ".
                    for (int i = 0; i < ProjectManager.CurrentProject.DeviceConfiguration.AccessGroups.Count; i++)
                    {
                        if ((accessGroups & (1 << i)) != 0)
                        {
                            groups += (i + 1).ToString() + " ";
                        }
                    }
                }
                return groups;
            }
        }

        public int CompareTo(RemoteDeviceUser other)
        {
            return this.VisibleIndex.CompareTo(other.VisibleIndex);
        }
    }
}
