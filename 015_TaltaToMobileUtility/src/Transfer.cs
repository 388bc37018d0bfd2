/*
 * Converts between byte arrays and hexadecimal text, two characters per byte with the high nibble
 * first.
 */
using System;
using System.Text;

namespace TaltaTo.Mobile.Utility
{
    public static class Transfer
    {
        /// <summary>
        /// Each output byte packs two characters, for example "1F" gives (1 &lt;&lt; 4) + 15 = 31.
        /// Odd lengths throw and an empty string gives an empty array.
        /// </summary>
        public static Byte[] StringToByteArray(string hex)
        {
            if (hex.Length % 2 == 1)
                throw new Exception("The binary key cannot have an odd number of digits");

            byte[] arr = new byte[hex.Length >> 1];

            for (int i = 0; i < hex.Length >> 1; ++i)
            {
                arr[i] = (byte)((GetHexVal(hex[i << 1]) << 4) + (GetHexVal(hex[(i << 1) + 1])));
            }
            return arr;
        }

        /// <summary>
        /// Maps by character code ranges: below 58 subtracts 48 for digits, below 97 subtracts 55
        /// so 'A' gives 10, and anything else subtracts 87 so 'a' gives 10.
        /// </summary>
        private static int GetHexVal(char hex)
        {
            int val = (int)hex;
            return val - (val < 58 ? 48 : (val < 97 ? 55 : 87));
        }

        public static String ByteArrayToString(Byte[] data)
        {
            char[] HexDigit = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

            StringBuilder sb = new StringBuilder(data.Length * 2);

            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(HexDigit[(data[i] >> 4) & 0xf]);
                sb.Append(HexDigit[data[i]  & 0xf]);
            }
            return sb.ToString();
        }
    }
}
