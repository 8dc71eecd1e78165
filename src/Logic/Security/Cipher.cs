/*
 * Encrypts and decrypts byte buffers in place with a 32-round TEA-style block cipher, working on
 * 8-byte blocks of two 32-bit words. The key is the CipherCode array of the current project's
 * device configuration, so a project must be loaded first. The byte-array overloads read each
 * block with Common, pass it to the word-pair overloads, and write it back at the same offset.
 * Verify checks that decryption reverses encryption under the current key.
 */
using System;
using System.Text;
using RE434Manager.Logic.ProjectManagement;

namespace RE434Manager.Logic.Security
{
    public class Cipher
    {
        /// <summary>
        /// The working block, round sum and round counter are static, so every call shares them.
        /// </summary>
        static uint[] v0 = new uint[2];
        static uint delta = 0x9E3779B9;
        static uint sum;
        static Int16 i;

        static public void Encrypt(byte[] source)
        {
            uint[] value = new uint[2];
            int r = 0;

            // The loop goes to i == length so that the last full 8-byte block is still flushed.
            // Data is changed in place, and any tail shorter than 8 bytes is left as it is.
            int length = source.Length - source.Length % 8;
            // For 16 bytes, the loop reads words at 0 and 4. At i = 8 it encrypts them into bytes
            // 0 to 7 and reads the word at 8, then reads the word at 12. At i = 16 it writes bytes
            // 8 to 15 without reading further. An empty array does nothing.
            for (int i = 0; i <= length; i += 4)
            {
                if (i % 8 == 0)
                {
                    if (i > 0)
                    {
                        Encrypt(value);

                        Array.Copy(Common.GetBytes(value[0]), 0, source, r, sizeof(uint));
                        Array.Copy(Common.GetBytes(value[1]), 0, source, r + 4, sizeof(uint));
                        r += 8;
                    }

                    if (i < length)
                    {
                        value[0] = Common.ToUInt32(source, i);
                    }
                }
                else if (i % 8 == 4)
                {
                    value[1] = Common.ToUInt32(source, i);
                }
            }
        }

        static public void Encrypt(uint[] v)
        {
            // Needs at least four key words. Each round adds delta to sum, then mixes the second
            // half into the first and the new first half into the second.
            uint[] k = ProjectManager.CurrentProject.DeviceConfiguration.CipherCode;

            Array.Copy(v, v0, 2);

            sum = 0;
            for (i = 0; i < 32; i++)
            {
                sum += delta;
                v0[0] += ((v0[1] << 4) + k[0]) ^ (v0[1] + sum) ^ ((v0[1] >> 5) + k[1]);
                v0[1] += ((v0[0] << 4) + k[2]) ^ (v0[0] + sum) ^ ((v0[0] >> 5) + k[3]);
            }

            Array.Copy(v0, v, 2);
        }

        private static uint SwitchLeft(uint value)
        {
            value = ConvertEndiannes(value);
            value <<= 4;
            return ConvertEndiannes(value);
        }

        private static uint SwitchRight(uint value)
        {
            value = ConvertEndiannes(value);
            value >>= 5;
            return ConvertEndiannes(value);
        }

        static public void Decrypt(byte[] source)
        {
            uint[] value = new uint[2];
            int r = 0;

            // As in Encrypt, a tail shorter than 8 bytes is left as it is.
            int length = source.Length - source.Length % 8;
            for (int i = 0; i <= length; i += 4)
            {
                if (i % 8 == 0)
                {
                    if (i > 0)
                    {
                        Decrypt(value);

                        Array.Copy(Common.GetBytes(value[0]), 0, source, r, sizeof(uint));
                        Array.Copy(Common.GetBytes(value[1]), 0, source, r + 4, sizeof(uint));
                        r += 8;
                    }

                    if (i < length)
                    {
                        value[0] = Common.ToUInt32(source, i);
                    }
                }
                else if (i % 8 == 4)
                {
                    value[1] = Common.ToUInt32(source, i);
                }
            }
        }

        static public void Decrypt(uint[] v)
        {
            Array.Copy(v, v0, 2);

            // The start value equals 32 times delta truncated to 32 bits, which is the sum Encrypt
            // ends with, so the rounds unwind in reverse.
            sum = 0xC6EF3720;
            uint[] k = ProjectManager.CurrentProject.DeviceConfiguration.CipherCode;

            for (i = 0; i < 32; i++)
            {
                // The halves are restored in the opposite order to Encrypt, and sum is lowered
                // only after both are restored.
                v0[1] -= ((v0[0] << 4) + k[2]) ^ (v0[0] + sum) ^ ((v0[0] >> 5) + k[3]);
                v0[0] -= ((v0[1] << 4) + k[0]) ^ (v0[1] + sum) ^ ((v0[1] >> 5) + k[1]);
                sum -= delta;
            }

            Array.Copy(v0, v, 2);
        }

        /// <summary>
        /// Round-trips a fixed 16-byte sample through Encrypt and Decrypt with the current key and
        /// reports whether every byte came back unchanged.
        /// </summary>
        static internal bool Verify()
        {
            byte[] source = { 0x0B, 0x02, 0x18, 0x00, 0x04, 0xC4, 0xA7, 0x01, 0xFF, 0xFC, 0x45, 0x32, 0xF0, 0xC0, 0xC0, 0xF0 };
            byte[] original = (byte[])source.Clone();

            Encrypt(source);
            Decrypt(source);

            for (int i = 0; i < source.Length; i++)
            {
                if (source[i] != original[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reverses the byte order; for example, 0x11223344 becomes 0x44332211.
        /// </summary>
        private static UInt32 ConvertEndiannes(UInt32 source)
        {
            return ((source >> 24) + (source << 24) + ((source >> 8) & 0x0000FF00) + ((source << 8) & 0x00FF0000));
        }
    }
}
