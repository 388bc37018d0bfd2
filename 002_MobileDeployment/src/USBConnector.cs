/*
 * Carries out the Connector operations over an ActiveSync USB link through OpenNETCF RAPI, and
 * logs each step to a file. The constructor creates the RAPI object and subscribes to the
 * ActiveSync IP-change and disconnect events. When a device appears, GetMicrosoftDeviceInfo opens
 * a session, reads the OS version and the registry Ident name, and caches an OS type and a model,
 * which RebootDevice later reads. Most methods first check whether rapi is null, then wrap a
 * single RAPI call and turn exceptions into false, -1, 0 or null return values.
 */
using System;
using OpenNETCF.Desktop.Communication;
using MobileDeployment.Helper.File;

namespace MobileDeployment
{
    public class USBConnector : Connector
    {
        /// <summary>
        /// Null when RAPI construction failed. IsAlive and the null guards in most methods depend
        /// on this.
        /// </summary>
        RAPI rapi;
        string _logFile;
        /// <summary>
        /// 0 after a disconnect or before any probe. GetMicrosoftDeviceInfo sets it to 1 or 2, and
        /// RebootDevice uses 2 to choose SystemCE.DLL.
        /// </summary>
        int _currentOSType;
        /// <summary>
        /// Model cached by the last successful registry probe. It is reset to TalvaVel_UnKnown on
        /// disconnect.
        /// </summary>
        MobileDeployment.Helper.File.DeviceModel _currentModel;

		/// <summary>
		/// Reports only whether the RAPI object was created, not whether a device is connected at
		/// the moment.
		/// </summary>
		public override bool IsAlive()
		{
            if (rapi == null)
                return false;
            else
                return true;
		}

        public USBConnector()
        {
            try
            {
                rapi = new RAPI();
                // Sets the 128 KB copy buffer used by RAPI file transfers.
                rapi.FileCopyBufferSize = RAPI.EFileCopyBufferSize.FileCopyBufferSize_128KB;
                rapi.ActiveSync.IPChange += new IPAddrHandler(ActiveSync_GetIP);
                rapi.ActiveSync.Disconnect += new DisconnectHandler(ActiveSync_Disconnect);
            }
            catch
            {
                // Leaves rapi null when construction fails, so later calls log the problem and
                // take their failure returns instead of throwing.
                rapi = null;
            }
        }

        public void SetLogFilePath(string filename)
        {
            _logFile = filename;
        }

        /// <summary>
        /// Runs on the ActiveSync IP-change event. It does nothing unless a ConnectDelegate is
        /// registered.
        /// </summary>
        void ActiveSync_GetIP(Int32 IP)
        {
            if (ConnectDelegate != null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[ActiveSync]  Connected"));
                // Refreshes the cached OS type and model before notifying. A ConnectDelegate
                // handler can therefore call GetDeviceOSType and GetDeviceModel and get current
                // values.
                bool result = GetMicrosoftDeviceInfo();

                if (ConnectDelegate != null)
                {
                    ConnectDelegate(result);
                }
            }
           
        }

        /// <summary>
        /// Clears the cached OS type and model so that stale values from the previous device are
        /// not reported, then signals DisconnectDelegate with true.
        /// </summary>
        void ActiveSync_Disconnect()
        {
            if (DisconnectDelegate != null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[ActiveSync] Disconnect"));
                _currentOSType = 0;
                _currentModel = MobileDeployment.Helper.File.DeviceModel.TalvaVel_UnKnown;
                if (DisconnectDelegate != null)
                {
                    DisconnectDelegate(true);
                }
            }
        }

        /// <summary>
        /// Opens a session through ConnectDevice and reads the OS version, then the model name from
        /// the registry. It then closes the session, even if one was already open before the call.
        /// The return value reflects only whether the version read succeeded; a registry failure is
        /// logged but does not change it.
        /// </summary>
        public override bool GetMicrosoftDeviceInfo()
        {
            if(ConnectDevice())
            {
                OSVERSIONINFO vi;
                bool bRet = GetDeviceVersion(out vi);

                if (bRet)
                {
                    // Version mapping: 5.0, 6.0 and any 7.x give type 2, while 5.1 and 5.2 give
                    // type 1. For example, version 5.2 sets 1. Any other version, such as 6.1,
                    // leaves _currentOSType at its previous value.
                    if (vi.dwMajorVersion == 5)
                    {
                        if (vi.dwMinorVersion == 0)
                        {
                            _currentOSType = 2;
                        }
                        else if (vi.dwMinorVersion == 1)
                        {
                            _currentOSType = 1;
                        }
                        else if (vi.dwMinorVersion == 2)
                        {
                            _currentOSType = 1;
                        }
                    }
                    else if (vi.dwMajorVersion == 6)
                    {
                        if (vi.dwMinorVersion == 0)
                        {
                            _currentOSType = 2;
                        }
                    }
                    else if (vi.dwMajorVersion == 7)
                    {
                        _currentOSType = 2;
                    }

                    try
                    {
                        // Reset before the lookup, so a name that matches nothing, or an exception
                        // thrown partway through, leaves the model unknown.
                        _currentModel  = MobileDeployment.Helper.File.DeviceModel.TalvaVel_UnKnown;
                        CERegistryKey cMachine = CERegistry.LocalMachine;
                        CERegistryKey ident = cMachine.OpenSubKey("Ident");
                        // The name must match one of the literals exactly, with case counted.
                        // Several names share a model: "9200" and "CPT9200" map to 9200, and
                        // "9700", "CPT9700" and "Taurus" map to 9700. A null name matches none of
                        // them.
                        string name = (string)ident.GetValue("OrigName");

                        if (String.Compare(name, "CP55") == 0)
                        {
                            _currentModel = MobileDeployment.Helper.File.DeviceModel.TalvaVel_CP55;
                        }

                        if (String.Compare(name, "CP60") == 0)
                        {
                            _currentModel = MobileDeployment.Helper.File.DeviceModel.TalvaVel_CP60;
                        }

                        if (String.Compare(name, "9200") == 0)
                        {
                            _currentModel = MobileDeployment.Helper.File.DeviceModel.TalvaVel_9200;
                        }

                        if (String.Compare(name, "CPT9200") == 0)
                        {
                            _currentModel = MobileDeployment.Helper.File.DeviceModel.TalvaVel_9200;
                        }


                        if (String.Compare(name, "9700") == 0)
                        {
                            _currentModel = MobileDeployment.Helper.File.DeviceModel.TalvaVel_9700;
                        }

                        if (String.Compare(name, "CPT9700") == 0)
                        {
                            _currentModel = MobileDeployment.Helper.File.DeviceModel.TalvaVel_9700;
                        }

                        if (String.Compare(name, "Taurus") == 0)
                        {
                            _currentModel = MobileDeployment.Helper.File.DeviceModel.TalvaVel_9700;
                        }

                        ident.Close();
                        cMachine.Close();
                    }
                    catch (Exception e)
                    {
                        // Only the message is logged. bRet is still returned below, so the caller
                        // sees success with an unknown model.
                        Logger.WriteToLogFile(_logFile, e.Message);
                    }
                  
                }

                // Closes the session opened at the start of this method.
                DisconnectDevice();

                return bRet;
            }
            else
            {
                return false;
            }

            
        }

        public override int GetDeviceOSType()
        {
            return _currentOSType;
        }

        public override MobileDeployment.Helper.File.DeviceModel GetDeviceModel()
        {
            return _currentModel;
        }

        /// <summary>
        /// Returns true at once if a session is already open. Otherwise it attempts to connect and
        /// returns false if that throws; the exception is logged, not rethrown.
        /// </summary>
        public override bool ConnectDevice()
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[ConnectDevice] rapi not exist"));
                return false;
            }

            if(!rapi.Connected)
            {
                try
                {
                    Logger.WriteToLogFile(_logFile, String.Format("[RAPI] Connect"));
                    rapi.Connect();

                    return true;
                }
                catch(Exception e)
                {
                     Logger.WriteToLogFile(_logFile, String.Format("[RAPI] Connect Fail {0}", e.Message ));
                     return false;
                }
            }
             
            return true;
        }

        /// <summary>
        /// Returns false both when rapi is missing and when no session was open. A false result
        /// therefore does not by itself mean an error occurred.
        /// </summary>
        public override bool DisconnectDevice()
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[DisconnectDevice] rapi not exist"));
                return false;
            }

            if (rapi.Connected)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[RAPI] Disconnect"));
                rapi.Disconnect();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends the command text to SetSettings in \windows\CYVATRAClient.DLL on the device and
        /// returns that function's result code.
        /// </summary>
        public override int SetSettings(string command)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[SetSettings] rapi not exist"));
                return -1;
            }

            // Encoding.Default is the host's ANSI code page. Characters it cannot represent are
            // replaced before the bytes reach CYVATRAClient.DLL.
            byte[] sendBuf = System.Text.Encoding.Default.GetBytes(command);
            byte[] outBuf = null;

            // Starts at -1, so the same -1 comes back whether rapi is missing or Invoke throws.
            int Result = -1; 

            try
            {
                Result = rapi.Invoke("\\windows\\CYVATRAClient.DLL", "SetSettings", sendBuf, out outBuf);
                Logger.WriteToLogFile(_logFile, String.Format("[SetSettings] {0} result={1}", command, Result));
            }
            catch(Exception e)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[SetSettings] Fail {0}", e.Message));
            }

            return Result;
        }

        /// <summary>
        /// Works like SetSettings but calls the DLL's GetSettings export. Only the integer result
        /// code is returned; -1 means rapi is missing or the call threw.
        /// </summary>
        public override int GetSettings(string command)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[GetSettings] rapi not exist"));
                return -1;
            }

            byte[] sendBuf = System.Text.Encoding.Default.GetBytes(command);
            byte[] outBuf = null;

            int Result = -1;

            try
            {
                Result = rapi.Invoke("\\windows\\CYVATRAClient.DLL", "GetSettings", sendBuf, out outBuf);
                Logger.WriteToLogFile(_logFile, String.Format("[GetSettings] {0} result={1}", command, Result));
            }
            catch(Exception e)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[GetSettings] Fail {0}", e.Message));
            }

            return Result;
        }

        /// <summary>
        /// Calls any named export in CYVATRAClient.DLL. A null or empty command sends a null input
        /// buffer rather than an empty array.
        /// </summary>
        public override int Invoke(string function, string command)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[Invoke] rapi not exist"));
                return -1;
            }

            byte[] outBuf = null;

            byte[] sendBuf = null;

            // Sends null rather than zero bytes when there is no command.
            if (!string.IsNullOrEmpty(command))
            {
                sendBuf = System.Text.Encoding.Default.GetBytes(command);
            }

            int Result = -1;

            try
            {
                Result = rapi.Invoke("\\windows\\CYVATRAClient.DLL", function, sendBuf, out outBuf);
                Logger.WriteToLogFile(_logFile, String.Format("[Invoke] result={0} fn={1} cmd={2}", Result , function , command));
            }
            catch (Exception e)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[Invoke] Fail {0}", e.Message));
            }


            return Result;
        }

        /// <summary>
        /// The true argument asks RAPI to overwrite an existing device file. Failure is logged with
        /// the remote file name and returned as false.
        /// </summary>
        public override bool CopyFileToDevice(string LocalFileName, string RemoteFileName)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CopyFileToDevice] rapi not exist"));
                return false;
            }

            try
            {
                rapi.CopyFileToDevice(LocalFileName, RemoteFileName, true);
                Logger.WriteToLogFile(_logFile, String.Format("[CopyFileToDevice] Success {0} to {1}", System.IO.Path.GetFileName(LocalFileName), System.IO.Path.GetFileName(RemoteFileName)));
                return true;
            }
            catch (Exception e)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CopyFileToDevice] Fail {0} {1}", System.IO.Path.GetFileName(RemoteFileName) , e.Message));
                return false;
            }
        }

        /// <summary>
        /// Overload that passes a ProcessStatus callback to RAPI for progress reporting. No
        /// overwrite flag is given here.
        /// </summary>
        public override bool CopyFileToDevice(string LocalFileName, string RemoteFileName, RAPI.ProcessStatus notify)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CopyFileToDevice] rapi not exist"));
                return false;
            }

            try
            {
                rapi.CopyFileToDevice(LocalFileName, RemoteFileName, notify);
                Logger.WriteToLogFile(_logFile, String.Format("[CopyFileToDevice] Success {0} to {1}", System.IO.Path.GetFileName(LocalFileName), System.IO.Path.GetFileName(RemoteFileName)));
                return true;
            }
            catch (Exception e)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CopyFileToDevice] Fail {0} {1}", System.IO.Path.GetFileName(RemoteFileName), e.Message));
                return false;
            }
        }

        /// <summary>
        /// The local path comes first and the remote path second, the same order as the upload
        /// overloads, even though the data flows from the device to the host.
        /// </summary>
        public override bool CopyFileFromDevice(string LocalFileName, string RemoteFileName)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CopyFileFromDevice] rapi not exist"));
                return false;
            }

            try
            {
                rapi.CopyFileFromDevice(LocalFileName, RemoteFileName, true);
                Logger.WriteToLogFile(_logFile, String.Format("[CopyFileFromDevice] Success {0} to {1}", System.IO.Path.GetFileName(RemoteFileName), System.IO.Path.GetFileName(LocalFileName)));
                return true;
            }
            catch (Exception e)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CopyFileFromDevice] Fail {0}  {1}", System.IO.Path.GetFileName(RemoteFileName), e.Message));
                return false;
            }
        }

        /// <summary>
        /// The exception is swallowed without logging its message, and the method returns false.
        /// </summary>
        public override bool DeleteDeviceFile(string FileName)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[DeleteDeviceFile] rapi not exist"));
                return false;
            }

            try
            {
                rapi.DeleteDeviceFile(FileName);
                Logger.WriteToLogFile(_logFile, String.Format("[DeleteDeviceFile] Success {0}", System.IO.Path.GetFileName(FileName)));
                return true;
            }
            catch
            {
                Logger.WriteToLogFile(_logFile, String.Format("[DeleteDeviceFile] Fail {0}", System.IO.Path.GetFileName(FileName)));
            }

            return false;
        }

        /// <summary>
        /// The log records only file names, not full paths. Any exception becomes false.
        /// </summary>
        public override bool MoveDeviceFile(string ExistingFileName, string NewFileName)
        {

            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[MoveDeviceFile] rapi not exist"));
                return false;
            }

            try
            {
                rapi.MoveDeviceFile(ExistingFileName, NewFileName);
                Logger.WriteToLogFile(_logFile, String.Format("[MoveDeviceFile] Success {0} to {1}", System.IO.Path.GetFileName(ExistingFileName), System.IO.Path.GetFileName(NewFileName)));
                return true;
            }
            catch
            {
                Logger.WriteToLogFile(_logFile, String.Format("[MoveDeviceFile] Fail {0}", System.IO.Path.GetFileName(ExistingFileName)));
            }

            return false;
        }


        /// <summary>
        /// Has no try block, so an exception from RAPI reaches the caller. A "Fail" log entry means
        /// only that the file was not found.
        /// </summary>
        public override bool DeviceFileExists(string RemoteFileName)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[DeviceFileExists] rapi not exist"));
                return false;
            }

            bool bRet = rapi.DeviceFileExists(RemoteFileName);

            if (bRet)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[DeviceFileExists] Success {0}", System.IO.Path.GetFileName(RemoteFileName)));
            }
            else
            {
                Logger.WriteToLogFile(_logFile, String.Format("[DeviceFileExists] Fail {0}", System.IO.Path.GetFileName(RemoteFileName)));
            }

            return bRet;
        }

        /// <summary>
        /// Returns nothing, so the caller cannot tell failure from success; failure appears only in
        /// the log.
        /// </summary>
        public override void DeviceCreateFile(string RemoteFileName)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[DeviceCreateFile] rapi not exist"));
                return;
            }

            try
            {
                rapi.DeviceCreateFile(RemoteFileName);
                Logger.WriteToLogFile(_logFile, String.Format("[DeviceCreateFile] Success {0}", RemoteFileName));
            }
            catch
            {
                Logger.WriteToLogFile(_logFile, String.Format("[DeviceCreateFile] Fail {0}", RemoteFileName));
            }
        }

        /// <summary>
        /// Returns RAPI's own result. This call is not wrapped in a try block.
        /// </summary>
        public override bool CreateDeviceDirectory(string PathName)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CreateDeviceDirectory] rapi not exist"));
                return false;
            }

            bool bRet = rapi.CreateDeviceDirectory(PathName);

            if (bRet)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CreateDeviceDirectory] Success {0}", PathName));
            }
            else
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CreateDeviceDirectory] Fail {0}", PathName));
            }

            return bRet;
        }

        /// <summary>
        /// Any exception from the removal becomes false, and the exception is not logged.
        /// </summary>
        public override bool RemoveDeviceDirectory(string PathName)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[RemoveDeviceDirectory] rapi not exist"));
                return false;
            }

            try
            {
                rapi.RemoveDeviceDirectory(PathName, true);
                Logger.WriteToLogFile(_logFile, String.Format("[RemoveDeviceDirectory] Success {0}", PathName));
                return true;
            }
            catch
            {
                Logger.WriteToLogFile(_logFile, String.Format("[RemoveDeviceDirectory] Fail {0}", PathName));
                return false;
            }
        }

        /// <summary>
        /// Returns nothing; a failed launch shows up only as a log entry. RebootDevice uses this to
        /// start Unlock.exe.
        /// </summary>
        public override void CreateProcess(string FileName, string CommandLine)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CreateProcess] rapi not exist"));
                return;
            }

            try
            {
                rapi.CreateProcess(FileName, CommandLine);
                Logger.WriteToLogFile(_logFile, String.Format("[CreateProcess] Success {0} {1}", FileName , CommandLine));
            }
            catch
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CreateProcess] Fail {0}", FileName , CommandLine));
            }
        }

        /// <summary>
        /// Reports ActiveSync's activation state rather than whether this connector has a RAPI
        /// session open.
        /// </summary>
        public override bool CanReadWrite()
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CanReadWrite] rapi not exist"));
                return false;
            }

            return rapi.ActiveSync.IsActivation;
        }

        /// <summary>
        /// Returns 0 on failure, which cannot be told apart from an empty file. The success entry
        /// is written before the size is read, so a failed call logs both Success and Fail.
        /// </summary>
        public override long GetDeviceFileSize(string FileName)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[GetDeviceFileSize] rapi not exist"));
                return 0;
            }

            try
            {
                Logger.WriteToLogFile(_logFile, String.Format("[GetDeviceFileSize] Success {0}", FileName));
                return rapi.GetDeviceFileSize(FileName);
            }
            catch
            {
                Logger.WriteToLogFile(_logFile, String.Format("[GetDeviceFileSize] Fail {0}", FileName));
                return 0;
            }
        }

        /// <summary>
        /// Has no null guard. If rapi is null, the resulting exception is caught and the method
        /// returns false with a zeroed OSVERSIONINFO. GetMicrosoftDeviceInfo calls it only after
        /// ConnectDevice succeeds.
        /// </summary>
        public override bool GetDeviceVersion(out OSVERSIONINFO VersionInfo)
        {
            try
            {
                rapi.GetDeviceVersion(out VersionInfo);
                Logger.WriteToLogFile(_logFile, String.Format("[GetDeviceVersion] Success"));
                return true;
            }
            catch
            {
                VersionInfo = new OSVERSIONINFO();
                Logger.WriteToLogFile(_logFile, String.Format("[GetDeviceVersion] Fail"));
                return false;
            }
        }

        /// <summary>
        /// Invokes RebootToBL in RapiUtil.dll with no input and logs the result code. An exception
        /// from Invoke is not caught here.
        /// </summary>
        public override void ShutdownDevice(int DeviceID)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CanReadWrite] rapi not exist"));
                return;
            }

            byte[] inBuf = null;
            byte[] outBuf = null;
            int nRet = rapi.Invoke("\\windows\\RapiUtil.dll", "RebootToBL", inBuf, out outBuf);

            Logger.WriteToLogFile(_logFile, String.Format("[ShutdownDevice] result={0}", nRet));
        }

        /// <summary>
        /// Chooses the reset path from the values cached by the last GetMicrosoftDeviceInfo. A CP55
        /// gets SystemSoftReset: from SystemCE.DLL when the OS type is 2 (for example on version
        /// 5.0), otherwise from SystemMobile.DLL. Every other model, including an unknown one,
        /// launches Unlock.exe with COLDBOOT.
        /// </summary>
        public override void RebootDevice(int DeviceID)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[CanReadWrite] rapi not exist"));
            }

            if (_currentModel == MobileDeployment.Helper.File.DeviceModel.TalvaVel_CP55)
            {
                byte[] outBuf = null;

                if (_currentOSType == 2)
                {
                    rapi.Invoke("\\Windows\\SystemCE.DLL", "SystemSoftReset", null, out outBuf);
                }
                else
                {
                    rapi.Invoke("\\Windows\\SystemMobile.DLL", "SystemSoftReset", null, out outBuf);
                }
            }
            else
            {
                CreateProcess("Unlock.exe", "COLDBOOT");
            }
        }

        /// <summary>
        /// Any exception becomes false, with only the file name logged.
        /// </summary>
        public override bool SetDeviceFileAttributes(string FileName, RAPI.RAPIFileAttributes Attributes)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[SetDeviceFileAttributes] rapi not exist"));
                return false;
            }

            try
            {
                rapi.SetDeviceFileAttributes(FileName, Attributes);
                Logger.WriteToLogFile(_logFile, String.Format("[SetDeviceFileAttributes] Success {0}", FileName));
                return true;
            }
            catch
            {
                Logger.WriteToLogFile(_logFile, String.Format("[SetDeviceFileAttributes] Fail {0}", FileName));
                return false;
            }
        }

        /// <summary>
        /// Lists the contents of a folder by adding a wildcard, so "\Windows" is sent as
        /// "\Windows\*". Returns null when rapi is missing or enumeration fails.
        /// </summary>
        public override FileList EnumFiles(string FileName)
        {
            if (rapi == null)
            {
                Logger.WriteToLogFile(_logFile, String.Format("[SetDeviceFileAttributes] rapi not exist"));
                return null;
            }

            FileList listFiles = null;

            // Adds a backslash and wildcard, so the folder name must be given without a trailing
            // backslash.
            string strName = FileName + "\\*";
            try
            {
                listFiles = rapi.EnumFiles(strName);
                Logger.WriteToLogFile(_logFile, String.Format("[EnumFiles] Success {0}", FileName));
            }
            catch
            {
                Logger.WriteToLogFile(_logFile, String.Format("[EnumFiles] Fail {0}", FileName));
            }

            return listFiles;
        }

        /// <summary>
        /// Writes the FATFS MountHidden value as a string: "0" when flag is true, "1" when false.
        /// This method does not check rapi or open a session itself. Any failure returns false
        /// without a log entry.
        /// </summary>
        public override bool MountHidden(bool flag)
        {
            try
            {
                CERegistryKey cMachine = CERegistry.LocalMachine;
                CERegistryKey hidden = cMachine.OpenSubKey("System\\StorageManager\\Profiles\\CDS\\FATFS");

                if (flag == true)
                {
                    hidden.SetValue("MountHidden", "0");
                }
                else
                {
                    hidden.SetValue("MountHidden", "1");
                }

                hidden.Close();
                cMachine.Close();

                return true;
            }
            catch 
            {
                return false;
            }
        }
    }
}
