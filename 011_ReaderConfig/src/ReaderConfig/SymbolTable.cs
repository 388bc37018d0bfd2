/*
 * Renders characters and bytes for display. Control codes 1 to 32 and 127 become bracketed names
 * such as "[CR]", and any other value is shown as its own character. It also converts between byte
 * arrays and hexadecimal text. One shared instance is built when the class is first used and is
 * returned by getInstance; the name table is static.
 */
namespace ReaderConfig
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Text;

    #endregion

    public class SymbolTable
    {
        private static SymbolTable obj = new SymbolTable();
        /// <summary>
        /// Static, so every call to the public constructor rebuilds this one shared table.
        /// </summary>
        private static Dictionary<int, string> database;

        public SymbolTable()
        {
            database = new Dictionary<int, string>();
            database.Add(1, "SOH");
            database.Add(2, "STX");
            database.Add(3, "ETX");
            database.Add(4, "EOT");
            database.Add(5, "ENQ");
            database.Add(6, "ACK");
            database.Add(7, "BEL");
            database.Add(8, "BS");
            database.Add(9, "HT");
            database.Add(10, "LF");
            database.Add(11, "VT");
            database.Add(12, "FF");
            database.Add(13, "CR");
            database.Add(14, "SO");
            database.Add(15, "SI");
            database.Add(16, "DLE");
            database.Add(17, "DC1");
            database.Add(18, "DC2");
            database.Add(19, "DC3");
            database.Add(20, "DC4");
            database.Add(21, "NAK");
            database.Add(22, "SYN");
            database.Add(23, "ETB");
            database.Add(24, "CAN");
            database.Add(25, "EM");
            database.Add(26, "SUB");
            database.Add(27, "ESC");
            database.Add(28, "FS");
            database.Add(29, "GS");
            database.Add(30, "RS");
            database.Add(31, "US");
            database.Add(32, "Space");
            database.Add(127, "DEL");
        }

        public static SymbolTable getInstance()
        {
            return obj;
        }

        /// <summary>
        /// For example, 13 gives "[CR]" and 65 gives "A". The value 0 is not in the table, so it is
        /// returned as a raw character.
        /// </summary>
        public string ConvertToDisplayChar(int c)
        {
            string display = string.Empty;
            if (database.ContainsKey(c))
            {
                display = display + "[" + database[c] + "]";
            }
            else
            {
                display = display + Convert.ToChar(c);
            }
            return display;
        }

        /// <summary>
        /// Each byte is looked up on its own and the results are concatenated. For example, {0x41,
        /// 0x0D} gives "A[CR]", and an empty array gives an empty string.
        /// </summary>
        public string ConvertToDisplayString(byte[] input)
        {
            string display = string.Empty;
            foreach (byte b in input)
            {
                int c = b;
                if (database.ContainsKey(c))
                {
                    display = display + "[" + database[c] + "]";
                }
                else
                {
                    display = display + Convert.ToChar(c);
                }
            }
            return display;
        }
        /// <summary>
        /// Works the same as the byte overload but walks the UTF-16 chars of the string, so
        /// characters above 255 pass through unchanged.
        /// </summary>
        public string ConvertToDisplayString(string intput)
        {
            string display = string.Empty;
            for (int i = 0; i < intput.Length; i++)
            {
                int c = intput[i];
                if (database.ContainsKey(c))
                {
                    display = display + "[" + database[c] + "]";
                }
                else
                {
                    display = display + Convert.ToChar(c);
                }
            }
            return display;
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, high nibble first. For example, 0x3C gives
        /// '3' from 0x3C &gt;&gt; 4 = 3 and 'C' from 0x3C &amp; 0xF = 12, so the result is "3C".
        /// The output is always twice the input length.
        /// </summary>
        public string ByteArrayToHexString(byte[] data)
        {
            char[] lookUpTableHexAlphabet =
                    {'0', '1', '2', '3', '4', '5', '6', '7',
			   '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};
            StringBuilder hexResult =
                    new StringBuilder(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                hexResult.Append(lookUpTableHexAlphabet[(data[i]) >> 4 & 0xf]);
                hexResult.Append(lookUpTableHexAlphabet[(data[i]) & 0xf]);
            }
            return hexResult.ToString();
        }

        public byte[] HexStringToByteArray(string hex)
        {
            // Each byte needs exactly two digits, so odd-length text is rejected before any
            // conversion.
            if ((hex.Length % 2) == 1)
            {
                throw new Exception("The binary key cannot have" +
                        " an odd number of digits");
            }
            byte[] binary = new byte[hex.Length >> 1];
            for (int i = 0; i < (hex.Length >> 1); i++)
            {
                // Digit 2i is the high nibble and digit 2i+1 the low one. For example, "1F" gives
                // (1 << 4) + 15 = 31.
                binary[i] = (byte)((GetHexVal(hex[i << 1]) << 4)
                        + (GetHexVal(hex[(i << 1) + 1])));
            }
            return binary;
        }
        /// <summary>
        /// Subtracts 48 for codes below 58 ('0' to '9'), 55 for codes below 97 ('A' = 65 gives 10),
        /// and 87 otherwise ('a' = 97 gives 10), so hex letters are accepted in either case.
        /// </summary>
        private int GetHexVal(char hex)
        {
            int val = (int)hex;
            return val - (val < 58 ? 48 : (val < 97 ? 55 : 87));
        }
    }
}
