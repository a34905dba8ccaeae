/*
 * Computes a CRC-32 over a string's UTF-8 bytes, using a 256-entry table that is built once when
 * the class is first used.
 */
using System.Text;

namespace Sylenix.Utils
{
    /// <summary>
    /// The CRC-32 checksum (IEEE 802.3, reflected polynomial 0xEDB88320).
    /// </summary>
    public static class Crc32
    {
        private static readonly uint[] mTable = CreateTable();

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                // Eight shift-and-xor steps per entry let the main loop handle a whole byte with
                // one lookup.
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }

        /// <summary>
        /// The checksum of the string's UTF-8 bytes.
        /// </summary>
        public static uint Crc32FromString(string text)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(text ?? string.Empty))
                crc = mTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            // The preset and this final inversion are the standard ones. A null or empty text
            // gives 0.
            return crc ^ 0xFFFFFFFFu;
        }
    }
}
