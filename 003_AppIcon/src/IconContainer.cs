/*
 * Serializable wrapper holding a list of IconInfo records, which the constructor creates empty.
 */
using System;
using System.Collections.Generic;

namespace AppIcon
{
    [Serializable()]
    public class IconContainer
    {
        public List<IconInfo> icons { get; set; }
        public IconContainer() {
            icons = new List<IconInfo>();
        }
    }
}
