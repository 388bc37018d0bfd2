/*
 * Groups the paths, log file, Wi-Fi type, project and device model, project and device OS type
 * values, and a skip-checkup flag into one object of settable properties with no logic of its own.
 */
using System;
using System.Security.Cryptography;

namespace MobileDeployment.Helper.File
{
	public class CopyInfo
	{  
		public String OpenPath { get; set; }
		public String SourcePath { get; set; }
		public String DestinationPath { get; set; }
        public String LogFile { get; set; }
        public Int32 WiFiType { get; set; }
        public MobileDeployment.Helper.File.DeviceModel ProjectModel { get; set; }
        public MobileDeployment.Helper.File.DeviceModel DeviceModel { get; set; }
        public Int32 ProjectOSType { get; set; }
        public Int32 DeviceOSType { get; set; }
        public Boolean SkipCheckup { get; set; }
	}
}
