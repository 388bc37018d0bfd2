/*
 * Abstract base for a connection to a handheld device. It declares the operations a concrete
 * connector must supply: file copy, delete, move and attribute changes, directory handling,
 * process launch, connection state, settings and invoke calls, version query and power control. It
 * implements none of them. It also holds platform code constants and two result callbacks. The
 * settings page compares a described device OS type against PLATFORM_MOBILE to pick its options.
 */
using System;
using OpenNETCF.Desktop.Communication;
using MobileDeployment.Helper.File;

namespace MobileDeployment
{
    public abstract class Connector
    {
        /// <summary>
        /// Platform codes; only PLATFORM_MOBILE is compared in the code shown, in the settings
        /// page, where it selects the option lists and hidden rows.
        /// </summary>
        public const int PLATFORM_NONE = 0x00000000;
        public const int PLATFORM_MOBILE = 0x00000001;
        public const int PLATFORM_WINCE = 0x00000002;
        public const int PLATFORM_ANDROID = 0x00000003;

        /// <summary>
        /// Callback shape taking only a success flag.
        /// </summary>
        public delegate void ConnectorCallBack(Boolean result);

        /// <summary>
        /// This class only stores these two callbacks and never calls them itself.
        /// </summary>
        public ConnectorCallBack ConnectDelegate { get; set; }
        public ConnectorCallBack DisconnectDelegate { get; set; }

        public abstract Boolean GetMicrosoftDeviceInfo();
        public abstract int GetDeviceOSType();
        public abstract DeviceModel GetDeviceModel();
        public abstract Boolean CopyFileToDevice(String LocalFileName, String RemoteFileName);
        /// <summary>
        /// Same copy, with an extra RAPI.ProcessStatus delegate from OpenNETCF's RAPI type passed
        /// through to the implementation.
        /// </summary>
        public abstract Boolean CopyFileToDevice(String LocalFileName, String RemoteFileName, RAPI.ProcessStatus notify);
        public abstract Boolean CopyFileFromDevice(String LocalFileName, String RemoteFileName);
        public abstract Boolean DeleteDeviceFile(String FileName);
        public abstract Boolean MoveDeviceFile(String ExistingFileName, String NewFileName);
        public abstract Boolean DeviceFileExists(String RemoteFileName);
        public abstract void DeviceCreateFile(String RemoteFileName);
        public abstract Boolean CreateDeviceDirectory(String PathName);
        public abstract Boolean RemoveDeviceDirectory(String PathName);
        public abstract long GetDeviceFileSize(String FileName);
        public abstract void CreateProcess(String FileName, String CommandLine);
        public abstract Boolean IsAlive();
        public abstract Boolean CanReadWrite();
        public abstract Boolean ConnectDevice();
        public abstract Boolean DisconnectDevice();
        public abstract int SetSettings(String command);
        public abstract int GetSettings(String command);
        public abstract int Invoke(String function, String command);
        /// <summary>
        /// Returns success as a Boolean and hands the version data back through the out parameter.
        /// </summary>
        public abstract Boolean GetDeviceVersion(out OSVERSIONINFO VersionInfo);
        public abstract void ShutdownDevice(int DeviceID);
        public abstract void RebootDevice(int DeviceID);
        public abstract Boolean SetDeviceFileAttributes(String FileName, RAPI.RAPIFileAttributes Attributes);
        public abstract FileList EnumFiles(String FileName);
        public abstract Boolean MountHidden(Boolean flag);
    }
}
