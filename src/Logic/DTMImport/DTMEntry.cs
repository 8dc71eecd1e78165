/*
 * Parses one 33-byte DTM record, taking a 32-bit serial at offset 17 and a 16-bit configuration at
 * offset 31 through BitConverter, which uses machine byte order. A buffer of any other length
 * leaves both values at 0.
 */
using System;

namespace RE434Manager.Logic.DTMImport
{
    public class DTMEntry
    {
        public static int ENTRY_LEN = 33;
        public static int MAX_ENTRIES = 4*176;

        public UInt32 SerialNumber { get; set; }
        public UInt16 Configuration { get; set; }
        public DTMEntry(byte[] buf)
        {
            if (buf.Length == ENTRY_LEN)
            {
                SerialNumber = BitConverter.ToUInt32(buf, 17);
                Configuration = BitConverter.ToUInt16(buf, 31);
            }
        }
    }
}
