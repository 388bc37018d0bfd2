/*
 * Describes a WAV entry with a name, local and remote locations and a number, plus a plain list
 * type grouping such entries.
 */
using System.Collections.Generic;

namespace MobileDeployment.Helper.File
{
    public class WavInfo
    {
        public string Name { get; set; }
        public string Local { get; set; }
        public string Remote { get; set; } 
        public int Number { get; set; }
        public WavInfo() { 
        
        }
    }

    public class WavList : List<WavInfo> 
    { 
       
    }
}
