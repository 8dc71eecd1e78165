/*
 * Static helpers shared by the logic classes: big-endian conversions between unsigned integers and
 * byte arrays, time values counted from a fixed starting date, relay bit masks turned into relay
 * names from the current project, a salted SHA-512 password hash, paths relative to the
 * executable, PIN padding and a message pump guarded by thread. The byte helpers come in matching
 * pairs, so GetBytes and ToUInt32, GetBytesFromUint24 and ToUInt24, and GetBytes(ushort) and
 * ToUInt16 each undo one another for values that fit.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using Microsoft.Win32;
using RE434Manager.Logic.ProjectManagement;
using System.Security.Cryptography;

namespace RE434Manager.Logic
{
    public class Common
    {
        public static long TickCount
        {
            get
            {
                // Ticks are 100 ns units, so dividing by 10000 gives milliseconds of local time.
                return DateTime.Now.Ticks / 10000;
            }
        }        
        /// <summary>
        /// Example: 86400 seconds gives 2013-01-02 00:00.
        /// </summary>
        public static DateTime GetTimeFromSeconds(uint secondsFromStart)
        {
            return StartingDate.AddSeconds(secondsFromStart);
        }        

        public static DateTime StartingDate
        {
            get
            {
                return new DateTime(2013, 1, 1);
            }
        }
        public static DateTime MaxValidTo
        {
            get
            {
                return new DateTime(2044, 1, 1);
            }
        }
        /// <summary>
        /// Fractional minutes are cut off, so 2013-01-01 01:30:45 gives 90.
        /// </summary>
        public static uint GetMinutesFromStart(DateTime date)
        {
            return (uint)(date - StartingDate).TotalMinutes;
        }

        /// <summary>
        /// Reads four bytes, most significant first: {0x01,0x02,0x03,0x04} at index 0 gives
        /// 0x01020304. The array must hold at least index + 4 bytes.
        /// </summary>
        public static uint ToUInt32(byte[] arr, int index)
        {
            uint result = 0;

            for (int i = index; i < index + 4; i++)
            {
                result <<= 8;
                result += arr[i];
            }
            return result;
        }
        /// <summary>
        /// Same as ToUInt32 over three bytes, so the result is at most 0xFFFFFF.
        /// </summary>
        public static uint ToUInt24(byte[] arr, int index)
        {
            uint result = 0;

            for (int i = index; i < index + 3; i++)
            {
                result <<= 8;
                result += arr[i];
            }
            return result;
        }        

        public static byte[] GetBytes(uint value)
        {
            return (new List<byte>()
            {
                (byte)(value >> 24),
                (byte)(value >> 16),
                (byte)(value >> 8),
                (byte)(value),
            }).ToArray();
        }
        /// <summary>
        /// The top byte is dropped, so a value above 0xFFFFFF loses its high bits.
        /// </summary>
        public static byte[] GetBytesFromUint24(uint value)
        {
            return (new List<byte>()
            {
                (byte)(value >> 16),
                (byte)(value >> 8),
                (byte)(value),
            }).ToArray();
        } 
        public static byte[] GetBytes(ushort value)
        {
            return (new List<byte>()
            {
                (byte)(value >> 8),
                (byte)(value),
            }).ToArray();
        }

        /// <summary>
        /// {0x12,0x34} at index 0 gives 0x1234.
        /// </summary>
        internal static ushort ToUInt16(byte[] value, int index)
        {
            return (ushort)((value[index] << 8) + value[index + 1]);
        }

        /// <summary>
        /// stopIndex is inclusive: GetRange(src, 2, 4) returns three bytes, and a start above the
        /// stop returns an empty array.
        /// </summary>
        public static byte[] GetRange(byte[] source, int startIndex, int stopIndex)
        {
            List<byte> values = new List<byte>();
            for (int i = startIndex; i <= stopIndex; i++)
            {
                values.Add(source[i]);
            }
            return values.ToArray();
        }

        /// <summary>
        /// Bits 0 to 3 select relays 1 to 4; higher bits are ignored. Example: 0b0101 gives the
        /// names of relays 1 and 3, each followed by a space, and 0 gives an empty string. A
        /// current project must be open.
        /// </summary>
        public static string GetFunctionNamesForRelayConfig(int relayConf)
        {
            StringBuilder result = new StringBuilder();
            if((relayConf & (1 << 0)) != 0)
            {
                result.Append(ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay1) + " ");
            }
            if ((relayConf & (1 << 1)) != 0)
            {
                result.Append(ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay2) + " ");
            }
            if ((relayConf & (1 << 2)) != 0)
            {
                result.Append(ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay3) + " ");
            }
            if ((relayConf & (1 << 3)) != 0)
            {
                result.Append(ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay4) + " ");
            }
            return result.ToString();
        }

        /// <summary>
        /// Pumps the window messages, but only on the thread that owns the windows. The event
        /// worker waits on the receiver too; under Mono its pump would take the X events that the
        /// window thread is waiting for, and both would hang.
        /// </summary>
        public static void DoEvents()
        {
            // Only the first open form is checked; with no forms open the pump always runs.
            if (System.Windows.Forms.Application.OpenForms.Count == 0 || !System.Windows.Forms.Application.OpenForms[0].InvokeRequired)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public static string DeviceConfigurationFileExtension = ".dcf";
        public static string OpenOfficeExcelPath
        {
            get
            {
                // Reads the default value of the install path key under HKLM and returns null when
                // the key or that value is missing; otherwise it returns the SWRITER.EXE path
                // inside that folder.
                using (RegistryKey installationFromRegister = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\OpenOffice.org\UNO\InstallPath"))
                {
                    if (installationFromRegister == null) return null;
                    string installPath = (string)installationFromRegister.GetValue("");
                    if (installPath == null) return null;
                    return Path.Combine(installPath, "SWRITER.EXE");
                }
            }
        }

        private static string HashSalt = "HASH_SALT_PLACEHOLDER";

        /// <summary>
        /// Hashes the UTF-16LE bytes of the password followed by those of the salt; the 64-byte
        /// SHA-512 digest becomes an 88-character Base64 string, the same for the same password
        /// every time.
        /// </summary>
        public static string GetHash(string password)
        {
            SHA512 sha512 = SHA512.Create();
            List<byte> bytes = new List<byte>();
            bytes.AddRange(Encoding.Unicode.GetBytes(password));
            bytes.AddRange(Encoding.Unicode.GetBytes(HashSalt));
            byte[] hash = sha512.ComputeHash(bytes.ToArray());
            return Convert.ToBase64String(hash);
        }
        public static string ApplicationRunPath
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }
        public static string GetFullPath(string fileName)
        {
            return Path.Combine(ApplicationRunPath, fileName);
        }

        /// <summary>
        /// The UTF-8 bytes are cut or zero-padded to exactly eight: "1234" gives 31 32 33 34 00 00
        /// 00 00. A character of several bytes can be cut in the middle at byte eight.
        /// </summary>
        public static byte[] NormalizePinCode(string text)
        {
            byte[] arr = System.Text.Encoding.UTF8.GetBytes(text);
            byte[] userCodeBytes = Enumerable.Repeat((byte)0, 8).ToArray();
            Array.Copy(arr, userCodeBytes, Math.Min(8, arr.Length));
            return userCodeBytes;
        }
    }
}
