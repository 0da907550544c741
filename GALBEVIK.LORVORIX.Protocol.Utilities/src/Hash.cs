/*
 * Provides checksums and a digest: a CRC16 through CRCTool, a table-driven CRC-32 over a stream or
 * a byte array, and an MD5 hex string. CRC32 builds its lookup table once in its constructor. Both
 * GetCrc32 overloads use that table with the same start value and final inversion.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace GALBEVIK.LORVORIX.Protocol.Utilities
{
    public class Hash
    {
        /// <summary>
        /// Calcula o CRC16 de uma lista de bytes e retorna um array de bytes
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static byte[] GetCrc16(byte[] msg)
        {
            CRCTool crcTool = new CRCTool();
            crcTool.Init(CRCTool.CRCCode.CRC16);
            // BitConverter returns the CRC value in the machine's byte order; AddHashToMessage
            // keeps only the first two of those bytes.
            return BitConverter.GetBytes(crcTool.crctablefast(msg));
        }

        /// <summary>
        /// Calcula o CRC32 de um stream ou de um array de bytes
        /// </summary>
        public class CRC32
        {
            private uint[] crc32Table;
            private const int BUFFER_SIZE = 1024;

            public uint GetCrc32(Stream stream)
            {
                // Reflected CRC-32: start with all ones, fold each byte through the table, and
                // invert at the end. For the ASCII text "123456789" the result is 0xCBF43926.
                uint crc32Result = 0xFFFFFFFF;
                byte[] buffer = new byte[BUFFER_SIZE];
                int readSize = BUFFER_SIZE;

                // Reads 1024-byte chunks from the stream's current position until Read returns 0.
                // Only the first count bytes of each chunk are used, so a short last read is
                // handled.
                int count = stream.Read(buffer, 0, readSize);
                while (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        crc32Result = ((crc32Result) >> 8) ^ crc32Table[(buffer[i]) ^ ((crc32Result) & 0x000000FF)];
                    }
                    count = stream.Read(buffer, 0, readSize);
                }
                return ~crc32Result;
            }

            public byte[] GetCrc32(byte[] msg)
            {
                uint crc32Result = 0xFFFFFFFF;
                for (int i = 0; i < msg.Length; i++)
                {
                    crc32Result = ((crc32Result) >> 8) ^ crc32Table[(msg[i]) ^ ((crc32Result) & 0x000000FF)];
                }
                // Returns the four bytes of the inverted CRC in machine byte order, whereas the
                // stream overload returns the number itself.
                return BitConverter.GetBytes(~crc32Result);
            }


            public CRC32()
            {
                // Each table entry is its index shifted right eight times, XORed with this
                // reversed polynomial whenever a 1 bit falls off. Index 0 has no set bits and
                // stays 0.
                uint dwPolynomial = 0xEDB88320;
                crc32Table = new uint[256];
                uint dwCrc;
                for (uint i = 0; i < 256; i++)
                {
                    dwCrc = i;
                    for (uint j = 8; j > 0; j--)
                    {
                        if ((dwCrc & 1) == 1)
                        {
                            dwCrc = (dwCrc >> 1) ^ dwPolynomial;
                        }
                        else
                        {
                            dwCrc >>= 1;
                        }
                    }
                    crc32Table[i] = dwCrc;
                }
            }
        }

        /// <summary>
        /// Generated from a password, a MD5 key.
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string MD5(string password)
        {
            // Encoding.Default is the platform's default encoding, so non-ASCII passwords can hash
            // differently on different systems.
            byte[] data = System.Text.Encoding.Default.GetBytes(password);

            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                Byte[] data2 = md5.ComputeHash(data);
                string keyString = "";
                foreach (Byte b in data2)
                {
                    // Bytes below 16 get a leading zero, so every byte gives two lowercase hex
                    // digits and the result is always 32 characters; for example, 0x0A becomes
                    // "0a".
                    if (b < (Byte)16)
                        keyString += "0" + b.ToString("x");
                    else
                        keyString += b.ToString("x");
                }
                return keyString;
            }
            catch
            {
                throw;
            }
        }
    }
}
