/*
 * Serializable record pairing a program path and arguments with an icon file name and an integer
 * type.
 */
using System;

namespace AppIcon
{
    [Serializable()]
    public class IconInfo {
        public int Type { get; set; }
        public String ProgramPath { get; set; }
        public String ProgramArgs { get; set; }
        public String IconFilename { get; set; }
    }
}
