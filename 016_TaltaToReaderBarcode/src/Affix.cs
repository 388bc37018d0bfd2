using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// The prefix and suffix the reader adds to one symbology's data (Prefix_Suffix, code type =
    /// the SymbologyType value). Prefix/Suffix are the raw bytes, null for none.
    /// </summary>
    public class Affix
    {
        /// <summary>
        /// The driver's buffer per affix, zero padded.
        /// </summary>
        public const int MaxLength = 16;

        private SymbologyType mType;
        private Platform.PlatformID id;
        private byte[] _prefix;
        private byte[] _suffix;

        public Affix(SymbologyType type)
        {
            mType = type;
            id = Platform.GetID();
        }

        public byte[] Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        public byte[] Suffix
        {
            get { return _suffix; }
            set { _suffix = value; }
        }

        /// <summary>
        /// False when the driver lacks the call or fails; the affixes are then left as they were.
        /// </summary>
        public bool Read()
        {
            byte[] pre = new byte[MaxLength];
            byte[] suf = new byte[MaxLength];

            if (!IOControl(Symbology.Read, pre, suf))
                return false;

            _prefix = Trim(pre);
            _suffix = Trim(suf);
            return true;
        }

        public bool Write()
        {
            byte[] pre = new byte[MaxLength];
            byte[] suf = new byte[MaxLength];

            if (_prefix != null)
                Buffer.BlockCopy(_prefix, 0, pre, 0, Math.Min(_prefix.Length, MaxLength - 1));
            if (_suffix != null)
                Buffer.BlockCopy(_suffix, 0, suf, 0, Math.Min(_suffix.Length, MaxLength - 1));

            return IOControl(Symbology.Write, pre, suf);
        }

        private bool IOControl(int io, byte[] pre, byte[] suf)
        {
            int result = -1;

            try
            {
                if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                    result = CEReader.Prefix_Suffix(io, (int)mType, pre, pre.Length, suf, suf.Length);
                else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                    result = MobileReader.Prefix_Suffix(io, (int)mType, pre, pre.Length, suf, suf.Length);
            }
            catch
            {
                return false;
            }

            return result == 0;
        }

        /// <summary>
        /// The bytes before the first zero; none gives null.
        /// </summary>
        private static byte[] Trim(byte[] buf)
        {
            int n = Array.IndexOf(buf, (byte)0);
            if (n < 0)
                n = buf.Length;
            if (n == 0)
                return null;

            byte[] value = new byte[n];
            Buffer.BlockCopy(buf, 0, value, 0, n);
            return value;
        }
    }
}
