/*
 * Declares serializable shapes for device configuration: SSH key entries and language choices
 * grouped under terminal emulation settings, and a list of program icon entries. The DataContract
 * types mark each member that takes part in serialization, and TerminalEmulationSetting names its
 * two fields Common and SETTINGS in the output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using MobileDeployment.Helper;
using System.Security.AccessControl;
using MobileDeployment.Helper.File;
using System.Management;
using MobileDeployment.Helper.Route;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Ionic.Zip;
using Newtonsoft.Json;

namespace MobileDeployment
{
    [DataContractAttribute]
    public class KeyElem
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Path { get; set; }
        [DataMember]
        public string LocalPath { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string Keyform { get; set; }
    }

    [DataContractAttribute]
    public class TECommon
    {
        [DataMember]
        public KeyElem[] Ssh_Keys { get; set; }
        [DataMember]
        public string[] Languages { get; set; }
        [DataMember]
        public int Current_lan_index { get; set; }
        /// <summary>
        /// Current_lan_index is an index into Languages, so the default 0 selects the single en-US
        /// entry.
        /// </summary>
        public TECommon()
        {
            Languages = new string[]{"en-US"};
            Current_lan_index = 0;
        }
    }

    [DataContractAttribute]
    public class TerminalEmulationSetting
    {
        /// <summary>
        /// Field initializers give a fresh object a default Common block and an empty settings list
        /// instead of nulls.
        /// </summary>
        [DataMember(Name = "Common")]
        public TECommon Common = new TECommon();
        [DataMember(Name = "SETTINGS")]
        public List<TE_setting> _tesettingRoot = new List<TE_setting>();
        public TerminalEmulationSetting()
        { }
    
    }

    [Serializable]
    public class IconContainer
    {
        /// <summary>
        /// Starts as an empty list rather than null, so icons can be added right after
        /// construction.
        /// </summary>
        public List<IconInfo> icons { get; set; }
        
        public IconContainer()
        {
            icons = new List<IconInfo>();
        }
    }

    [Serializable]
    public class IconInfo
    {
        public int Type { get; set; }
        public string ProgramPath { get; set; }
        public string ProgramArgs { get; set; }
        public string IconFilename { get; set; }

        public IconInfo()
        { }
    }

}
