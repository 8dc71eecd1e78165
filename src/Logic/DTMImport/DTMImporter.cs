/*
 * Reads a DTM file into new RemoteDeviceUser objects. It skips the first byte, parses consecutive
 * 33-byte records into DTMEntry objects and keeps only those with a nonzero serial. The kept
 * entries are then numbered from 0 as DeviceIndex and from 1 as VisibleIndex, with EncryptedPart
 * set to 0.
 */
using System.Collections.Generic;
using System.IO;

namespace RE434Manager.Logic.DTMImport
{
    public class DTMImporter
    {
        public static IEnumerable<RemoteDeviceUser> ImportDTMData(string filePath)
        {
            int i = 0;
            byte[] buf = new byte[DTMEntry.ENTRY_LEN];
            var entries = new List<DTMEntry>();

            var reader = new MemoryStream(File.ReadAllBytes(filePath));
            reader.Position = 1; // SKIP ui8_int_type

            // Reading stops after 704 records (4*176) or at the first read shorter than a full
            // record, so a trailing partial record is dropped.
            while (i < DTMEntry.MAX_ENTRIES &&
                    reader.Read(buf, 0, DTMEntry.ENTRY_LEN) == DTMEntry.ENTRY_LEN)
            {
                i++;
                // The same buffer is reused for every record; DTMEntry copies the numbers out, so
                // overwriting the buffer later is harmless.
                DTMEntry entry = new DTMEntry(buf);
                if (entry.SerialNumber != 0)
                    entries.Add(entry);
            }

            DeviceConfiguration buildConfig = new DeviceConfiguration();
            List<RemoteDeviceUser> users = new List<RemoteDeviceUser>();
            // index counts kept entries, not file positions. If only the second of three records
            // has serial 0, the third gets DeviceIndex 1 and VisibleIndex 2.
            int index = 0;
            foreach (DTMEntry entry in entries)
            {
                RemoteDeviceUser user = new RemoteDeviceUser();
                user.RemoteDevice = new RemoteDevice();
                user.RemoteDevice.RelayConf = entry.Configuration;
                user.RemoteDevice.SerialNumber = entry.SerialNumber;
                user.RemoteDevice.DeviceIndex = (ushort)index;
                user.VisibleIndex = (ushort) (index + 1);
                user.RemoteDevice.EncryptedPart = 0;
                users.Add(user);
                index++;
            }
            return users;
        }
    }
}
