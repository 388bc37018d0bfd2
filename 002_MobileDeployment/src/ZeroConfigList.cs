/*
 * Describes one wireless network profile per ZeroConfig, plus a list type for those profiles that
 * adds no members of its own.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MobileDeployment
{
    public class ZeroConfig
    {
        public String NetworkName { get; set; }
        public int NetworkType { get; set; }
        public int Authentication { get; set; }
        public int EncryptionType { get; set; }
        public Boolean Automatically { get; set; }
        public String NetworkKey { get; set; }
        public int KeyIndex { get; set; }
        public int EAPType { get; set; }
        public Boolean Use8021x { get; set; }

        public ZeroConfig()
        {
            // Every other property starts at its type default (null, 0 or false); only EAPType
            // starts at 26.
            this.EAPType = 26;
        }
    }

    public class ZeroConfigList : List<ZeroConfig>
    {
    }
}
