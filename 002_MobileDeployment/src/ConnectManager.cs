/*
 * Wraps one device connector behind a shared instance, so the app reaches a mobile device's files,
 * settings, processes and power control through a single object. Initial must get a non-null
 * connector first, because every other instance method dereferences it. Most methods forward
 * straight to the connector and return its result unchanged. A few add logic of their own:
 * CheckDeviceFolderExist creates a fixed range of folders, ControlCP60HiddenArea turns a part and
 * a mount flag into a command line, and InstallCab and RunAgent start processes while swallowing
 * any exception.
 */
using System;
using System.Threading;

using System.IO;
using System.Xml.Serialization;

using MobileDeployment.Helper;
using MobileDeployment.Helper.File;

using OpenNETCF.Desktop.Communication;

namespace MobileDeployment
{
    public class ConnectManager
    {
        /// <summary>
        /// Created when the type initializes and returned by getInstance. The constructor is
        /// public, so other instances can still be made, and each of them has its own connector.
        /// </summary>
        private static ConnectManager obj = new ConnectManager();
        /// <summary>
        /// Set only by Initial. Until then it is null, and any forwarding call throws
        /// NullReferenceException.
        /// </summary>
        private Connector _connector;
        private Global Management = Global.getInstance();

        /// <summary>
        /// Chooses which hidden area ControlCP60HiddenArea acts on. None, the default value 0,
        /// makes that method do nothing.
        /// </summary>
        public enum HiddenPart
        {
            None = 0,
            System,
            File
        }

        public ConnectManager()
        {
        }

        public static ConnectManager getInstance()
        {
            return obj;
        }

        /// <summary>
        /// Must run before any other instance method. It rejects null with a plain Exception, and
        /// it replaces any earlier connector without calling DisconnectDevice on it.
        /// </summary>
        public void Initial(Connector connector)
        {
            if (connector == null) 
            {
                throw new Exception("[TalvaVel.RFID.ConfiguratorException] Connection empty");
            }

            this._connector = connector;
        }

        /// <summary>
        /// Stores the two delegates on the current connector, so it must follow Initial. A
        /// connector passed to a later Initial does not get them unless this is called again.
        /// </summary>
        public void SetCallback(Connector.ConnectorCallBack connect, Connector.ConnectorCallBack disconnect)
        {
            _connector.ConnectDelegate = connect;
            _connector.DisconnectDelegate = disconnect;
        }

        public int GetDeviceOSType()
        {
            return _connector.GetDeviceOSType();
        }

        public DeviceModel GetDeviceModel()
        {
            return _connector.GetDeviceModel();
        }

        public Boolean GetMicrosoftDeviceInfo()
        {
            return _connector.GetMicrosoftDeviceInfo();
        }

        /// <summary>
        /// Walks folder ids 3002 through 3011 inclusive, ten in all, resolves each to a device path
        /// with Global.GetFolderLocation(id, false), and creates any path that is missing. It
        /// returns false at the first folder that cannot be created, leaving later ones unchecked.
        /// If anything throws, it writes a log line to info.LogFile and returns false. It returns
        /// true only when all ten exist or were created.
        /// </summary>
        public Boolean CheckDeviceFolderExist(CopyInfo info)
        {
            try
            {
                Global Management = Global.getInstance();

                for (int folder = 3002; folder <= 3011; folder++)
                {
                    string folderLocation = Management.GetFolderLocation(folder, false);
                    if (!_connector.DeviceFileExists(folderLocation))
                    {
                        if (!_connector.CreateDeviceDirectory(folderLocation))
                        {
                            return false;
                        }
                    }
                }
            }
            catch
            {
                Logger.WriteToLogFile(info.LogFile, String.Format("Create Directory Error", ""));
                return false;
            }
            
            return true;
        }

        public void RebootDevice()
        {
            _connector.RebootDevice(0);
        }

        public void ShutdownDevice()
        {
            _connector.ShutdownDevice(0);
        }

        /// <summary>
        /// Only creates a file at a fixed device path; nothing here starts an update or checks that
        /// the file was created.
        /// </summary>
        public void ForceOSUpdate()
        {
            _connector.DeviceCreateFile(@"\System\CP60Flag.111");
        }

        /// <summary>
        /// Blocks the calling thread for 500 ms, then starts a fixed device program with the
        /// argument "Direct". No process result is returned to the caller.
        /// </summary>
        public void UpdatePartation()
        {
            Thread.Sleep(500);
            _connector.CreateProcess(@"\CAB\AutoLoader.exe", "Direct");
        }

        /// <summary>
        /// Turns the part and the flag into an argument for Unlock.exe: System gives MOUNT or
        /// UNMOUNT SYSTEM, and File gives MOUNT or UNMOUNT CAB. For example, (File, false) starts
        /// Unlock.exe with "UNMOUNT CAB", while None starts nothing.
        /// </summary>
        public void ControlCP60HiddenArea(HiddenPart type, Boolean mount)
        {
            if (type == HiddenPart.System)
            {
                if (mount)
                {
                    _connector.CreateProcess("Unlock.exe", "MOUNT SYSTEM");
                }
                else
                {
                    _connector.CreateProcess("Unlock.exe", "UNMOUNT SYSTEM");
                }
            }
            else if (type == HiddenPart.File)
            {
                if (mount)
                {
                    _connector.CreateProcess("Unlock.exe", "MOUNT CAB");
                }
                else
                {
                    _connector.CreateProcess("Unlock.exe", "UNMOUNT CAB");
                }
            }
        }

        /// <summary>
        /// Unlike ControlCP60HiddenArea, this takes no part selector and leaves the whole mount
        /// step to the connector's MountHidden.
        /// </summary>
        public void ControlCP55HiddenArea(Boolean mount)
        {
            _connector.MountHidden(mount);
        }

        public bool ConnectDevice()
        {
            return _connector.ConnectDevice();
        }

        public bool DisconnectDevice()
        {
            return _connector.DisconnectDevice();
        }

        public int SetSettings( string command )
        {
            return _connector.SetSettings(command);
        }

        public int GetSettings( string command )
        {
            return _connector.GetSettings(command);
        }

        public int Invoke(string function, string command)
        {
            return this._connector.Invoke(function, command);
        }

        public Boolean CopyFileToDevice(string LocalFileName, string RemoteFileName)
        {
            return _connector.CopyFileToDevice(LocalFileName, RemoteFileName);
        }

        /// <summary>
        /// Same as the two-argument copy, but it also passes the notify callback through to the
        /// connector.
        /// </summary>
        public Boolean CopyFileToDevice(string LocalFileName, string RemoteFileName, OpenNETCF.Desktop.Communication.RAPI.ProcessStatus notify)
        {
            return _connector.CopyFileToDevice(LocalFileName, RemoteFileName, notify);
        }

        public Boolean CopyFileFromDevice(string LocalFileName, string RemoteFileName)
        {
            return _connector.CopyFileFromDevice(LocalFileName, RemoteFileName);
        }

        public Boolean DeleteDeviceFile(string FileName)
        {
            return _connector.DeleteDeviceFile(FileName);
        }

        public Boolean MoveDeviceFile(string ExistingFileName, string NewFileName)
        {
            return _connector.MoveDeviceFile(ExistingFileName, NewFileName);
        }

        public Boolean DeviceFileExists(string RemoteFileName)
        {
           return _connector.DeviceFileExists(RemoteFileName);
        }

        public void DeviceCreateFile(string RemoteFileName)
        {
            _connector.DeviceCreateFile(RemoteFileName);
        }

        public Boolean CreateDeviceDirectory(string PathName)
        {
            return _connector.CreateDeviceDirectory(PathName);
        }

        public bool RemoveDeviceDirectory(string PathName)
        {
            return _connector.RemoveDeviceDirectory(PathName);
        }

        public long GetDeviceFileSize(string FileName)
        {
            return _connector.GetDeviceFileSize(FileName);
        }

        public Boolean IsAlive()
        {
            return _connector.IsAlive();
        }

        public Boolean CanReadWrite()
        {
            return _connector.CanReadWrite();
        }

        /// <summary>
        /// True when a DLL exists at a fixed path under \windows; only the file's presence is
        /// checked.
        /// </summary>
        public Boolean CheckClientExist()
        {
             return _connector.DeviceFileExists(@"\windows\CYVATRAClient.DLL");
        }

        /// <summary>
        /// As an out parameter, VersionInfo is always assigned when the connector call returns
        /// normally.
        /// </summary>
        public void GetDeviceVersion(out OSVERSIONINFO VersionInfo)
        {
            _connector.GetDeviceVersion(out VersionInfo);            
        }

        public Boolean SetDeviceFileAttributes(string FileName, RAPI.RAPIFileAttributes Attributes)
        {
            return _connector.SetDeviceFileAttributes(FileName, Attributes);
        }

        /// <summary>
        /// Starts wceload.exe with " /delete 1 " and the quoted path. For example, \Temp\a.cab
        /// gives the argument  /delete 1  "\Temp\a.cab". Any exception is swallowed, so the caller
        /// cannot tell whether the process started.
        /// </summary>
        public void InstallCab(string path)
        {
            try
            {
                this._connector.CreateProcess(@"\Windows\wceload.exe", String.Format(" /delete 1  \"{0}\"", path));
            }
            catch { }
        }

        /// <summary>
        /// Starts the program at path with a fixed argument string. Like InstallCab, it swallows
        /// exceptions and reports nothing back.
        /// </summary>
        public void RunAgent(string path)
        {
            try
            {
                this._connector.CreateProcess(path, "23058518");
            }
            catch { }
        }


        public FileList EnumFiles(string FileName)
        {
            return this._connector.EnumFiles(FileName);
        }
    }
}
