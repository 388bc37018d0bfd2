/*
 * Holds one network entry: a name, a key, an automatic flag, and numeric authentication,
 * encryption, key-index and type codes. All of them start at type defaults.
 */
using System;

namespace RAPI_EXE
{
    public class ZeroConfig
    {
        public string NetworkName { get; set; }
        public int Authentication { get; set; }
        public int Encrytion { get; set; }
        public bool Automatically { get; set; }
        public string NetworkKey { get; set; }
        public int KeyIndex { get; set; }
        public int Type { get; set; }
    }
}
