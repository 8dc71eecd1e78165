/*
 * Holds a project's name, description and id, and raises PropertyChanged when the name or
 * description changes. The device configuration, event log and working folder are marked
 * XmlIgnore, so the project file stores only the metadata and the other parts are filled in after
 * loading. MissingEvents reads the memory status and the event log together to find event numbers
 * that are absent from the log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace RE434Manager.Logic.ProjectManagement
{
    public class Project : INotifyPropertyChanged
    {
        private string name;
        private string description;
        private string id;

        /// <summary>
        /// Placeholder texts stay until the user edits them. No handler can be attached yet, so
        /// these setters notify nobody.
        /// </summary>
        public Project()
        {
            this.Name = "<Nazwa projektu>";
            this.Description = "<Opis>";
        }

        /// <summary>
        /// These three are left out of the project file and are set from separate files or from the
        /// folder when the project is loaded.
        /// </summary>
        [XmlIgnore]
        public DeviceConfiguration DeviceConfiguration { get; set; }
        [XmlIgnore]
        public DeviceEventLog EventLog { get; set; }
        [XmlIgnore]
        public string WorkingPath { get; set; }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                this.OnPropertyChanged("Name");
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
                this.OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Unlike Name and Description, setting Id raises no PropertyChanged.
        /// </summary>
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// Walks from LowestEventId inclusive to HighestEventId exclusive and removes every number
        /// found in the log; both DeviceConfiguration and EventLog must be loaded. For example, a
        /// range of 5 to 9 with logged events 5 and 7 gives 6 and 8. When HighestEventId is not
        /// above LowestEventId, the result is empty.
        /// </summary>
        public IEnumerable<UInt32> MissingEvents
        {
            get
            {
                List<uint> allKeys = new List<uint>();

                for (uint i = DeviceConfiguration.MemoryStatus.LowestEventId; i < DeviceConfiguration.MemoryStatus.HighestEventId; i++)
                {
                    allKeys.Add(i);
                }

                return allKeys.Except(EventLog.Events.Select(e => e.EventNumber)).ToList();
            }
        }

        /// <summary>
        /// Rebuilds the whole missing list on each read.
        /// </summary>
        public bool HasEventLogGaps
        {
            get
            {
                return this.MissingEvents.Count() > 0;
            }
        }
    }
}
