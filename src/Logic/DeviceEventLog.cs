/*
 * Keeps received remote-device events in a filterable binding list and saves or loads the whole
 * log as XML. AddEvent skips an event whose number equals the one added just before, which drops
 * immediate repeats but not older duplicates. GetEventsForUsers selects events by device serial
 * number and keeps the log's order. Load returns null both when the file is missing and when it
 * cannot be read, since errors are swallowed, while Save lets errors through and overwrites any
 * existing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RE434Manager.Logic.Filter;
using System.Xml.Serialization;

namespace RE434Manager.Logic
{
    public class DeviceEventLog
    {
        public FilteredBindingList<RemoteDeviceEvent> Events
        {
            get;
            set;
        }
        public DeviceEventLog()
        {
            this.Events = new FilteredBindingList<RemoteDeviceEvent>();
        }
        public void AddEvent(RemoteDeviceEvent command)
        {
            // Compared only with the last number; LastEventID starts at 0, so on a fresh log an
            // event numbered 0 is skipped.
            if (command.EventNumber != LastEventID)
            {
                Events.Add(command);
                LastEventID = command.EventNumber;
            }
        }
        /// <summary>
        /// Saved with the log, so after Load the repeat check continues from the stored value.
        /// </summary>
        public uint LastEventID { get; set; }

        public IEnumerable<RemoteDeviceEvent> GetEventsForUsers(params RemoteDeviceUser[] users)
        {
            // Used as a set of serial numbers; Add throws if two of the given users share a serial
            // number.
            Dictionary<uint, Object> devices = new Dictionary<uint, object>();
            foreach (RemoteDeviceUser user in users)
            {
                devices.Add(user.SerialNumber, null);
            }

            List<RemoteDeviceEvent> result = new List<RemoteDeviceEvent>();
            foreach (RemoteDeviceEvent evt in this.Events)
            {
                if (devices.ContainsKey(evt.DeviceSerialNumber))
                {
                    result.Add(evt);
                }
            }
            return result;
        }

        public static DeviceEventLog Load(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DeviceEventLog));
            FileStream fileStream = null;
            DeviceEventLog result = null;
            if (File.Exists(path))
            {
                try
                {
                    fileStream = new FileStream(path, FileMode.Open);
                    result = (DeviceEventLog)serializer.Deserialize(fileStream);
                }
                catch
                {
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }
            return result;
        }
        public void Save(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DeviceEventLog));
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(path, FileMode.Create);
                serializer.Serialize(fileStream, this);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }
        /// <summary>
        /// LastEventID is kept, so the repeat check still applies after clearing.
        /// </summary>
        internal void Clear()
        {
            this.Events.Clear();
        }
    }
}
