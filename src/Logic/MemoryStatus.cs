/*
 * Holds the device's memory figures: remote count and capacity, the range of stored event ids, the
 * event cache size and the serial of the last failed learn attempt. The public fields are what
 * XmlSerializer writes.
 */
using System;

namespace RE434Manager.Logic
{
    public class MemoryStatus
    {
        public UInt16 DeviceCount;
        public UInt16 DeviceCapacity;
        public UInt32 LowestEventId;
        public UInt32 HighestEventId;
        public UInt16 EventsCacheSize;
        public UInt32 LastFailedLearnDevice;
        public MemoryStatus()
        {
        }
        /// <summary>
        /// Capacity comes before count here, the reverse of the field order.
        /// </summary>
        public MemoryStatus(UInt16 devCapacity, UInt16 devCount, UInt32 lowestEventId, UInt32 highestEventId, UInt16 eventsCacheSize, UInt32 lastFailedLearnDevice)
        {
            this.DeviceCapacity = devCapacity;
            this.DeviceCount = devCount;
            this.LowestEventId = lowestEventId;
            this.HighestEventId = highestEventId;
            this.EventsCacheSize = eventsCacheSize;
            this.LastFailedLearnDevice = lastFailedLearnDevice;
        }
    }
}
