/*
 * Static helpers for a Windows CE device test tool: reading hardware identifiers from the registry
 * and TAPI, backlight registry values, storage-card detection, native I/O-control imports, and
 * upkeep of a CSV test report. The report flow starts with CreateRootReportFilePath, which finds
 * the storage card, fixes the two static report paths and creates or syncs the files.
 * AddTestItems2Report then seeds an N/A row per item, and UpdateReport rewrites an item's row as
 * PASS or FAIL, drops comma-leading rows and mirrors the root file to the card. Report methods
 * return quietly when the root file is missing, so the paths must be set first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;//.net environment
using System.Runtime.CompilerServices;
using System.IO;
using Microsoft.Win32;
using OpenNETCF.Telephony;
using System.Collections;
using System.Windows.Forms;


namespace OQC_CSharp
{
	/// <summary>
	/// All members are static, and the report fields below are shared by every caller in the
	/// process.
	/// </summary>
	internal class CommonFunc
	{
        #region Enum

        /// <summary>
        /// Selects which registry value the backlight helpers use: AC_Mode maps to ACBrightness and
        /// Battery_Mode to BattBrightness.
        /// </summary>
        public enum BrightnessType
        {
            AC_Mode = 0,
            Battery_Mode = 1,
        }

        #endregion //Enum

        #region Constants

        /// <summary>
        /// Standard Win32 access-right flags for the dwDesiredAccess argument of the CreateFile
        /// import; the sharing, creation and attribute values that follow fill its other arguments.
        /// </summary>
        public static uint GENERIC_ALL = 0x10000000;
        public static uint GENERIC_EXECUTE = 0x20000000;
        public static uint GENERIC_READ = 0x80000000;
        public static uint GENERIC_WRITE = 0x40000000;
        public static uint FILE_SHARE_READ = 0x00000001;
        public static uint FILE_SHARE_WRITE = 0x00000002;
        public static uint OPEN_EXISTING = 3;
        public static uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        private const uint LMEM_FIXED = 0x0000;
        private const uint LMEM_ZEROINIT = 0x0040;
        /// <summary>
        /// LocalAlloc flag that combines fixed memory with zero-initialisation; because LMEM_FIXED
        /// is 0, the value equals LMEM_ZEROINIT, 0x0040.
        /// </summary>
        public const uint LPTR = (LMEM_FIXED | LMEM_ZEROINIT);

        /// <summary>
        /// Processor selector and read/write command codes that ReadNvItemInt and WriteNvItemInt
        /// pass to smem_proc_comm_send_cmd.
        /// </summary>
        private const int SMEM_PROC_COMM_MODEM_PROC = 1;
        private const int SMEM_PROC_COMM_NV_READ = 14;
        private const int SMEM_PROC_COMM_NV_WRITE = 15;

        //CTL_CODE( DeviceType, Function, Method, Access ) parameters
        public static int FILE_DEVICE_DISK = 7;
        /// <summary>
        /// Device-type codes for the first argument of CTL_CODE, which shifts them into bits 16 and
        /// up of the control code.
        /// </summary>
        public static int FILE_DEVICE_UNKNOWN = 34;
        public static int FILE_DEVICE_POWER = 50;
        public static int FILE_DEVICE_HAL = 0x101;
        public static int FILE_DEVICE_AXVOICE = 872;   

        /// <summary>
        /// Transfer-method and access values for CTL_CODE; both are 0, so they add no bits to the
        /// resulting code.
        /// </summary>
        public static int METHOD_BUFFERED = 0;
        public static int FILE_ANY_ACCESS = 0;

        // INVALID_HANDLE_VALUE
        public static int INVALID_HANDLE_VALUE = -1;

        #endregion //Constants

        #region Report Members

        /// <summary>
        /// Guards each read-then-rewrite of the report file so two callers cannot interleave a read
        /// with a truncate; C# locks are reentrant, so the nested locking in the report call chain
        /// does not deadlock.
        /// </summary>
        private static object thisLock = new object();
        /// <summary>
        /// Set by GetTwoReportFilesPath: the root path lies in the device root folder, and the
        /// storage path lies on the card or is empty when no card was found.
        /// </summary>
        private static string sRootReportPath = string.Empty;
        private static string sStorageReportPath = string.Empty;
        /// <summary>
        /// Updated by GetStorageCardFolder; CreateRootReportFilePath and UpdateReport read it to
        /// decide whether the card copy is kept in step.
        /// </summary>
        private static bool bGlobalInsertSdCard = false;

        #endregion //Report Members

        #region DllImport Methods

        /// <summary>
        /// Returns a native handle that callers compare against INVALID_HANDLE_VALUE and release
        /// with CloseHandle.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CreateFile", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr CreateFile(string lpFileName,
                                         uint dwDesiredAccess,
                                         uint dwShareMode,
                                         IntPtr lpSecurityAttributes,
                                         uint dwCreationDisposition,
                                         uint dwFlagsAndAttributes,
                                         IntPtr hTemplateFile);

		/// <summary>
		/// Sends a control code built with CTL_CODE to an open device handle; lpBytesReturned
		/// receives how many bytes were written to the output buffer, and a nonzero result means
		/// success.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint = "DeviceIoControl", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int DeviceIoControlCE(IntPtr hDevice, int dwIoControlCode, Byte[] lpInBuffer, int nInBufferSize, Byte[] lpOutBuffer, int nOutBufferSize, ref int lpBytesReturned, IntPtr lpOverlapped);
		
		[DllImport("coredll.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool CloseHandle(IntPtr hHandle);

        [DllImport("coredll.dll", EntryPoint = "LocalAlloc", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr LocalAlloc(uint uFlags, uint uBytes);

        /// <summary>
        /// Kernel-level counterpart of DeviceIoControlCE that takes no device handle, only the
        /// control code and the two buffers.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "KernelIoControl", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool KernelIoControl(
            int dwIoControlCode,
            byte[] inBuf,
            int inBufSize,
            byte[] outBuf,
            int outBufSize,
            ref int bytesReturned);

        /// <summary>
        /// data1 and data2 are passed by reference so the native side can both read and update
        /// them.
        /// </summary>
        [DllImport("smem.dll", EntryPoint = "smem_proc_comm_send_cmd", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool smem_proc_comm_send_cmd(int which_proc, int cmd, ref int data1, ref int data2);

        [DllImport("coredll.dll", EntryPoint = "RegisterWindowMessage", SetLastError = true)]
        internal static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// Writes a string to the kernel debug output.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "NKDbgPrintfW", SetLastError = true)]
        internal static extern void NKDbgPrintfW(string str);
        #endregion // DllImport Methods

        #region Get Hardware ID

        /// <summary>
        /// Get SerialNumber from registry
        /// </summary>
        /// <returns>SerialNumber</returns>
		public static string GetSerialNumber()
		{
			// Returns the registry serial cut to 15 characters, "None" when the value is empty,
			// and an empty string when the key itself is missing.
			string theSerialNum = string.Empty;
			try
			{
				RegistryKey RegSystem = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Custom\\System", false);
				if (RegSystem != null)
				{
					// GetValue falls back to an empty string when the value is absent, and leading
					// and trailing NUL characters are stripped, so a value made only of NULs
					// counts as empty.
					theSerialNum = RegSystem.GetValue("SerialNumReadOnly", "").ToString().Trim('\0');
					RegSystem.Close();
					if (theSerialNum.Length == 0)
					{
						return "None";
					}
					else
					{
						// Longer values keep their first 15 characters, so a 20-character serial
						// yields its first 15. Shorter values go through TrimEnd with an empty
						// char array, which trims trailing whitespace.
						theSerialNum = theSerialNum.Length > 15 ? theSerialNum.Substring(0, 15) : theSerialNum.TrimEnd(new char[] { });
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return theSerialNum;
		}

        /// <summary>
        /// Get BT Mac address
        /// </summary>
        /// <returns>BT Mac address</returns>
        public static string GetBTMacAddr()
        {
            string sBTMacAddr = string.Empty;

            try
            { 
                sBTMacAddr = GetSamsungBTMacAddr();
                // Falls back to the second source only when the first reports "None". The first
                // returns an empty string, not "None", when its registry key is missing, and that
                // empty result is returned at once without trying the second source.
                if (!sBTMacAddr.Equals("None"))
                {
                    return sBTMacAddr;
                }
                    
                // The second source produces colon-separated pairs while the first produces
                // dash-separated ones, so the format depends on which source answered; its "None"
                // or "Error" is passed through unchanged.
                sBTMacAddr = GetSummitBTMacAddr();
                if (!sBTMacAddr.Equals("None"))
                {
                    return sBTMacAddr;
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return sBTMacAddr;
        }

        /// <summary>
        /// Get Samsung BT Mac address.
        /// This alogorithm is only for CYVATRA8000M's BT
        /// </summary>
        /// <returns>Samsung Bluetooth Mac Address</returns>
        private static string GetSamsungBTMacAddr()
        {
            // Reads the built-in transport's Address value and rewrites each colon-separated hex
            // field as two uppercase hex digits joined by dashes.
            string sBTMacAddr = string.Empty;

            try
            {
                RegistryKey RegBluetooth = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Bluetooth\\Transports\\BuiltIn\\1", false);
                if (RegBluetooth != null)
                {
                    string RegBTMacAddr = RegBluetooth.GetValue("Address", "").ToString().Trim('\0');
                    
                    if (RegBTMacAddr.Length == 0)
                    {
                        return "None";
                    }
                    else
                    {
                         // Trim removes only leading and trailing NULs; cutting at the first
                         // remaining NUL drops anything that follows an embedded terminator.
                         int iNullPos = RegBTMacAddr.IndexOf('\0');
                         if (iNullPos >= 0)
                         {
                             RegBTMacAddr = RegBTMacAddr.Substring(0, iNullPos);
                         }
                         // For example, "a:b:c:d:e:f" splits into six fields and becomes
                         // "0A-0B-0C-0D-0E-0F"; a field that is not hex makes int.Parse throw, and
                         // that exception is rethrown.
                         string[] values = RegBTMacAddr.Split(new char[] { ':' });
                        if (values.Length > 0)
                        {
                            // All fields but the last get a trailing dash; the last is appended
                            // separately so the result ends without a separator.
                            for (int i = 0; i < values.Length - 1; i++)
                            {                                
                                sBTMacAddr += (string.Format("{0:X2}-", int.Parse(values[i], System.Globalization.NumberStyles.HexNumber)));
                            }
                            sBTMacAddr += (string.Format("{0:X2}", int.Parse(values[values.Length - 1], System.Globalization.NumberStyles.HexNumber)));
                        }
                    }

                    RegBluetooth.Close();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return sBTMacAddr;
        }

        /// <summary>
        /// Get Summit BT Mac address.
        /// This alogorithm is only for CYVATRA8000's BT
        /// </summary>
        /// <returns>Summit Bluetooth Mac Address</returns>
		private static string GetSummitBTMacAddr()
        {
            // Expects exactly 12 characters and puts a colon after each pair. Any other length
            // gives "Error", an empty value gives "None", and a missing key gives an empty string.
            string sBTMacAddr = string.Empty;

            try
            { 
                RegistryKey RegSummit = Registry.LocalMachine.OpenSubKey("Software\\Summit\\BT", false);
				if (RegSummit != null)
				{
					string strSummit = RegSummit.GetValue("MAC", "").ToString().Trim('\0');

					if (strSummit.Length == 0)
					{
						return "None";
					}
					else if (strSummit.Length != 12)
					{
						return "Error";
					}
					else
					{
						// For example, "0123456789AB" becomes "01:23:45:67:89:AB"; the characters
						// are copied as they are and not checked as hex.
						for (int i = 0; i < 6; i++)
						{
							sBTMacAddr += strSummit.Substring(i * 2, 2) + ((i == 5) ? "" : ":");
						}
					}
				}
            }
            catch (Exception e)
            {
                throw e;
            }

            return sBTMacAddr;
        }

        /// <summary>
        /// Get device information
        /// </summary>
        /// <param name="deviceInfo">device info. class</param>
        /// <returns>Execute the result</returns>
		private static bool GetDeviceInfo(ref LineGeneralInfo deviceInfo)
        {
            bool bRes = false;

            Telephony phone = new Telephony();

            try
            {
                phone.Initialize();
                if (deviceInfo == null)
                {
                    deviceInfo = new LineGeneralInfo(512);
                }

                // tell TAPI how much data we have to receive
                BitConverter.GetBytes(deviceInfo.Data.Length).CopyTo(deviceInfo.Data, 0);

                // open a line
                using (Line line = phone.CreateLine(0, MediaMode.InteractiveVoice, CallPrivilege.Monitor))
                {
                    // Zero is TAPI's success code; any other result leaves bRes false and
                    // deviceInfo unloaded.
                    if (NativeMethods.lineGetGeneralInfo(line.hLine, deviceInfo.Data) == 0)
                    {
                        deviceInfo.Load();
						bRes = true;
                    }
                }
            }
            finally
            {
                // Shutdown runs even when Initialize, line creation or the query throws; on the
                // normal path, the using block has already disposed the line before this point.
                phone.Shutdown();
            }

            return bRes;
        }

        /// <summary>
        /// Get EMEI Number (for CDMA UI design)
        /// </summary>
        /// <returns>EMEI Number</returns>
		public static string GetIMEI()
        {
            // Returns the line serial number, "None" when that number is empty, and an empty
            // string when the device query fails.
            string iMEI = string.Empty;

            try
            {
                LineGeneralInfo lineInfo = null;
                if (GetDeviceInfo(ref lineInfo)) 
                {
                    iMEI = lineInfo.SerialNumber;
                    if (iMEI.Length == 0)
                    {
						return "None";
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}

			return iMEI;
		}
        #endregion //Get Hardware ID

        #region Set device features

        /// <summary>
        /// Set Backlight brightness -- Control Panel Mode.
        /// </summary>
        /// <param name="btMode">AC mode or Battery mode</param>
        /// <param name="iValue">Brightness value</param>
		public static void SetBackLightBrightnessByReg(BrightnessType btMode, int iValue)
		{
			try
			{
				// Opens the key for writing. If the key is missing, nothing is written and no
				// error is raised, and a BrightnessType other than the two known values also
				// writes nothing.
				RegistryKey RegBackLight = Registry.CurrentUser.OpenSubKey("ControlPanel\\BackLight", true);
				if (RegBackLight != null)
				{
					if (btMode == BrightnessType.AC_Mode)
					{
						RegBackLight.SetValue("ACBrightness", iValue);
					}
					else if (btMode == BrightnessType.Battery_Mode)
					{
						RegBackLight.SetValue("BattBrightness", iValue);
					}
					RegBackLight.Close();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

        /// <summary>
        /// Get backligt brightness in registry.
        /// </summary>
        /// <param name="btMode">AC mode or Battery mode</param>
        /// <returns>Current Backlight brightness</returns>
		public static int GetBackLightBrightnessByReg(BrightnessType btMode)
        {
            int iValue = -1;

            try
            {
                RegistryKey RegBackLight = Registry.CurrentUser.OpenSubKey("ControlPanel\\BackLight", false);
                if (RegBackLight != null)
                {
                    if (btMode == BrightnessType.AC_Mode)
                    {
                        // The cast expects a DWORD value, so a value stored with another type
                        // makes the cast throw, and that exception is rethrown. A missing value
                        // and a missing key both give -1.
                        iValue = (int)RegBackLight.GetValue("ACBrightness", -1);
                    }
                    else if (btMode == BrightnessType.Battery_Mode)
                    {
                        iValue = (int)RegBackLight.GetValue("BattBrightness", -1);
                    }
                    RegBackLight.Close();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return iValue;
        }

        #endregion //Set device features

        #region Control sd card

        /// <summary>
        /// Get name of storage
        /// </summary>
        /// <returns>storage name</returns>
		public static string GetNameOfStorageCard()
		{
			// Returns the Folder value of the SD memory storage profile, or an empty string when
			// the key or the value is absent.
			string strStorageName = string.Empty;

            try
            {
                RegistryKey RegProfileSDMemory = Registry.LocalMachine.OpenSubKey("System\\StorageManager\\Profiles\\SDMemory", false);
                if (RegProfileSDMemory != null)
                {
                    strStorageName = RegProfileSDMemory.GetValue("Folder", "").ToString();
                    RegProfileSDMemory.Close();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return strStorageName;
        }

        /// <summary>
        /// Get folder path of storage card
        /// </summary>
        /// <returns>sd card folder path</returns>
		public static string GetStorageCardFolder(ref bool IsInsertSdCard)
		{
			// Scans the folders in the device root for the first one marked Temporary whose name
			// equals the storage card name from the registry, and returns its full path. A match
			// sets both the ref flag and bGlobalInsertSdCard.
			string strSDFolder = string.Empty;

            try
            {
                string[] strFolders = Directory.GetDirectories(@"\");
                DirectoryInfo dirInfo;
                foreach (String strDir in strFolders)
                {
                    dirInfo = new DirectoryInfo(strDir);
                    // The Substring drops the leading backslash, so "\Storage Card" is compared as
                    // "Storage Card"; GetNameOfStorageCard reads the registry again for every
                    // folder checked.
                    if ((dirInfo.Attributes & FileAttributes.Temporary) == FileAttributes.Temporary && (GetNameOfStorageCard().CompareTo(strDir.Substring(strDir.IndexOf(@"\") + 1)) == 0))
                    {
                        strSDFolder = strDir;
                        IsInsertSdCard = true;
                        bGlobalInsertSdCard = true;
                        break;
                    }
                }
                
                // Check Storage Card Path
                if (strSDFolder == string.Empty)
                {
                    // When nothing matches, both flags are cleared, so a card removed since the
                    // last call is noticed here and the empty path is returned.
                    IsInsertSdCard = false;
                    bGlobalInsertSdCard = false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return strSDFolder;
        }

        #endregion //Control sd card

        #region Generate report - Common function

		// Generate OQC reports
        public static void GetTwoReportFilesPath()
        {
            // Fills both static report paths from the serial number. For example, with serial ABC
            // and card folder \SD, the card path is \SD\OQC_ABC.csv and the root path is
            // \OQC_ABC.csv; without a card, the card path is empty.
            bool IsInsertSdCard = false;

            sStorageReportPath = GetStorageCardFolder(ref IsInsertSdCard) + "\\" + "OQC_" + GetSerialNumber() + ".csv";
            if (!IsInsertSdCard)
            {
                sStorageReportPath = "";
            }
            // GetSerialNumber is called again here, so a serial of "None" yields \OQC_None.csv.
            sRootReportPath = "\\" +  "OQC_" + GetSerialNumber() + ".csv";
        }

		//Has known the lastest file is correct or not by this bolean value
		private static bool CheckFileUTF8(string FilePath)
        {
			// Reports whether the file starts with the UTF-8 byte-order mark EF BB BF. A file
			// shorter than three bytes leaves zeros in the buffer and returns false, and so does a
			// stream that cannot seek.
			Encoding TempFileEncoding = null;
			FileStream TempFile = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
			if (TempFile.CanSeek)
			{
				byte[] TempFileUTF8 = new byte[4];
				TempFile.Read(TempFileUTF8, 0, 4);
				if (TempFileUTF8[0] == 0xEF && TempFileUTF8[1] == 0xBB && TempFileUTF8[2] == 0xBF)
				{
					TempFileEncoding = Encoding.UTF8;
				}
				else
				{
					TempFileEncoding = Encoding.ASCII;
				}
				TempFile.Seek(0, SeekOrigin.Begin);
			}
			else
			{
				TempFileEncoding = Encoding.ASCII;
			}
			TempFile.Close();
			if (TempFileEncoding != Encoding.UTF8)
			{
				return false;
			}
            return true;
        }

        /// <summary>
        /// 2 files are coexist  
        /// </summary>
        private static void Handle2FilesWithSdCard()
        {
            // handle 2 files with sd card 
            if (File.Exists(sRootReportPath))   // Phone = Exist, Sd card = Exist, Compare the date-info
            {
                // When both files exist, the one with the later last write time overwrites the
                // other; equal times leave both untouched.
                if (File.Exists(sStorageReportPath))
                {
                    FileInfo RootFile = new FileInfo(sRootReportPath);
                    FileInfo StorageCardFile = new FileInfo(sStorageReportPath);
                    if ( RootFile.LastWriteTime > StorageCardFile.LastWriteTime )
                    {
                        File.Copy(sRootReportPath, sStorageReportPath, true);  // copy lastest one to old one
                    }
                    else if( RootFile.LastWriteTime < StorageCardFile.LastWriteTime )
                    {
                        File.Copy(sStorageReportPath, sRootReportPath, true);  // copy lastest one to old one
                    }
                }
                else // Phone = Exist, Sd card = Not Exist
                {
                    File.Copy(sRootReportPath, sStorageReportPath, true);		// copy phone report to sd card
                }
            }
            else if ( File.Exists(sStorageReportPath) ) // Phone = Not Exist, Sd card = Exist
            {
                File.Copy(sStorageReportPath, sRootReportPath, true);			// copy sd card report to phone
            }
            else // Phone = Not Exist, Sd card = Not Exist
            {				
				// The new root file gets the header block written as UTF-8 with its byte-order
				// mark, which is what CheckFileUTF8 looks for, and is then copied so both files
				// start out identical.
				File.Create(sRootReportPath).Close();
				
				using (StreamWriter sw = new StreamWriter(sRootReportPath, true, Encoding.UTF8))
                {
                    sw.WriteLine("Device Serial Number : {0}", GetSerialNumber());
                    sw.WriteLine("");
                    sw.WriteLine("Test Item,,Result,,ErrorCode");
                    sw.WriteLine("");
                }
				
                File.Copy(sRootReportPath, sStorageReportPath, true);        // create a new report file of sd card
            }
        }

        /// <summary>
		/// Create Report File
        /// </summary>
		/// <returns>Get the path of root file</returns>
		public static string CreateRootReportFilePath()
        {
            // Must run before the other report methods, because it sets the static paths they rely
            // on. It creates or syncs the report files under thisLock and returns the root path.
            string sReportPath = string.Empty;

            try
            {
                lock (thisLock)
                {
                    GetTwoReportFilesPath();
                    if (bGlobalInsertSdCard)
                    {
                        // With a card present, the two copies are reconciled, and no UTF-8 check
                        // is made on this path.
                        Handle2FilesWithSdCard();
                    }
					else
					{
						// Without a card, only the root file is handled. It is created with the
						// header when absent, or deleted and recreated with a fresh header when it
						// lacks the UTF-8 mark, which discards its earlier rows.
						if (!File.Exists(sRootReportPath))
						{
							File.Create(sRootReportPath).Close();
							
							using (StreamWriter sw = new StreamWriter(sRootReportPath, true, Encoding.UTF8))
							{
								sw.WriteLine("Device Serial Number : {0}", GetSerialNumber());
								sw.WriteLine("");
								sw.WriteLine("Test Item,,Result,,ErrorCode");
								sw.WriteLine("");
							}
						}
						else
						{
							//check the encoding of the existing report file
							bool FileCorrect = CheckFileUTF8(sRootReportPath);
							if (FileCorrect == false) //If CSV report file is not UTF-8, recreate it
							{
								File.Delete(sRootReportPath);
								File.Create(sRootReportPath).Close();
								
								using (StreamWriter sw = new StreamWriter(sRootReportPath, true, Encoding.UTF8))
								{
									sw.WriteLine("Device Serial Number : {0}", GetSerialNumber());
									sw.WriteLine("");
									sw.WriteLine("Test Item,,Result,,ErrorCode");
									sw.WriteLine("");
								}
							}
						}
                    }
                    sReportPath = sRootReportPath;
                }
                return sReportPath;
            }
			catch (Exception e)
			{
				throw e;
			}
		}

		// Add all enabled test items into test report.
		// Because user wants "N/A" being written by the order of test items in the test list. 
		// This function can ensure that the user's expectation be reached.
		public static void AddTestItems2Report(ArrayList ItemListAry)
        {
            // Seeds an N/A row, in list order, for each listed item not already in the report, and
            // leaves existing rows as they are. Every element must be a TestItem; otherwise the as
            // cast yields null and GetItemName throws.
            try
            { 
                if (!File.Exists(sRootReportPath))
                {
                    return;
                }
                foreach (object obj in ItemListAry)
                {
                    string ItemName = (obj as TestItem).GetItemName();
					
					// Master Reset never gets a row, and FirstTimeAddItem2Report skips it as well.
					if (ItemName == "Master Reset")
					{
		                continue;
					}
                                            
                    lock (thisLock)
                    {
                        FirstTimeAddItem2Report(ItemName, true, false, "");
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
		
		//Check 1st and 2nd lines whether they are correct or not
		private static void CheckFirstTwoLines()
		{
			try
			{
                // Makes sure the serial line and the column header appear somewhere in the file,
                // not necessarily on the first two lines, and inserts either one when it is
                // missing.
                if (!File.Exists(sRootReportPath))
                {
                    return;
                }
                bool CheckLine = false;
                string TempString;
                StringBuilder sb;
                StreamReader sr;
                lock (thisLock)
                {
                    CheckLine = false;
                    sb = new StringBuilder();
                    sr = new StreamReader(sRootReportPath, Encoding.UTF8);
                    sb.Append(sr.ReadToEnd());
                    sr.Close();
                    if (sb.ToString().IndexOf("Device Serial Number :") >= 0)
                    {
                        CheckLine = true;
                    }
                    if (CheckLine == false)
                    {
                        sr.Close();
                        // Prepends the serial line and writes the old content after it, so nothing
                        // is lost. Because the text already ends in \n and WriteLine adds another
                        // line ending, a blank line follows it.
                        TempString = string.Format("Device Serial Number : {0} {1}", GetSerialNumber(), "\n");
                        using (FileStream fs = new FileStream(sRootReportPath, FileMode.Truncate, FileAccess.ReadWrite))
                        {
                            using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                            {
                                sw.WriteLine(TempString);
                                sw.Write(sb.ToString());
                            }
                        }
                    }
                    // Re-reads the file so the header check sees any serial line that was just
                    // added.
                    CheckLine = false;
                    sb = new StringBuilder();
                    sr = new StreamReader(sRootReportPath, Encoding.UTF8);
                    sb.Append(sr.ReadToEnd());
                    sr.Close();
                    if (sb.ToString().IndexOf("Test Item,,Result,,ErrorCode") >= 0)
                    {
                        CheckLine = true;
                    }
                    if (CheckLine == false)
                    {
                        sr.Close();

                        TempString = "Test Item,,Result,,ErrorCode";
                        using (FileStream fs = new FileStream(sRootReportPath, FileMode.Truncate, FileAccess.ReadWrite))
                        {
                            using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                            {
                                // Inserts the header after the first line: the text up to the
                                // first \n, then the header, then the rest. This relies on the
                                // content holding at least one \n.
                                sw.WriteLine(sb.ToString().Substring(0, sb.ToString().IndexOf("\n")));
                                sw.WriteLine(TempString);
                                sw.Write(sb.ToString().Substring(sb.ToString().IndexOf("\n") + 1));
                            }
                        }
                    }
                }
            }
			catch (Exception e)
			{
				throw e;
			}
		}
		
		private static void RemoveUnMeaningChar()
		{
            try
            {
                if (!File.Exists(sRootReportPath))
                {
                    return;
                }
                // Rebuilds the file without rows that begin with a comma. Empty lines are kept
                // because IndexOf returns -1 for them, and every kept line is rejoined with \n.
                string FinalString = string.Empty;
                lock (thisLock)
                {
                    using (StreamReader myStreamReader=new StreamReader(sRootReportPath, Encoding.UTF8))
                    {
                        string eachLine;
                        while (!myStreamReader.EndOfStream)
                        {
                            eachLine = myStreamReader.ReadLine();
                            if (eachLine.IndexOf(",", 0) != 0) // lines beginning with a comma are dropped
                            {
                                FinalString = FinalString + eachLine + "\n";
                            }
                        }
                    }
                    using (FileStream fs = new FileStream(sRootReportPath, FileMode.Truncate, FileAccess.ReadWrite))
                    {
                        using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                        {
                            sw.Write(FinalString);
                        }
                    }
                }
            }
			catch (Exception e)
			{
				throw e;
			}
		}

        /// <summary>
        /// Overwright function - CommonFunc
        /// </summary>
        /// <param name="sItemName"></param>
        /// <param name="bPass"></param>
        /// <param name="sErrCode"></param>
        public static void UpdateReport(string sItemName, bool bPass, string sErrCode)
        {
            // Records a PASS or FAIL row and drops comma-leading rows. When a card was found, it
            // then overwrites the card copy with the root file; that copy runs outside thisLock.
            FirstTimeAddItem2Report(sItemName, false, bPass, sErrCode);
            RemoveUnMeaningChar();
			//Use these code when SD Card is enabled.
			if (bGlobalInsertSdCard)
			{
				File.Copy(sRootReportPath, sStorageReportPath, true);     // copy phone report to sd card			
			}
        }

        /// <summary>
        /// Overwright function - CommonFunc
        /// </summary>
        /// <param name="sItemName"></param>
        /// <param name="bFirst"></param>
        /// <param name="bPass"></param>
        /// <param name="sErrCode"></param>
		public static void FirstTimeAddItem2Report(string sItemName, bool bFirst, bool bPass, string sErrCode)
        {
            try
            {
                // Rewrites the whole report with the item's row set. With bFirst, an existing row
                // ends the call without touching the file and a missing row is appended as N/A;
                // without bFirst, each matching row is replaced and a missing one is appended.
                if (!File.Exists(sRootReportPath))
                {
                    return;
                }
                if (sItemName == "Master Reset")
                {
                    return;
                }
				
				// The header check runs before this method takes the lock; CheckFirstTwoLines
				// locks on its own.
				CheckFirstTwoLines();
				
                string FinalString = string.Empty;
                bool IsWrited = false;
                lock (thisLock)
                {
                    using (StreamReader myStreamReader = new StreamReader(sRootReportPath, Encoding.UTF8))
                    {
                        string eachLine;
                        while (!myStreamReader.EndOfStream)
                        {
                            eachLine = myStreamReader.ReadLine();
							// A row matches only when it starts with the item name followed by the
							// ",," column separator, so other items and the header are kept.
							if (eachLine.StartsWith(sItemName + ",,"))
                            {
                                if (bFirst)
                                {
                                    return;
                                }
                                // Every row with this prefix is replaced, so duplicate rows all
                                // take the new result.
                                IsWrited = true;
                                if (bPass)
                                {
                                    // PASS goes in the third column, under Result; FAIL goes in
                                    // the fourth, with the error code in the fifth, under
                                    // ErrorCode. For example, an item Audio failing with E1
                                    // becomes Audio,,,FAIL,E1.
                                    FinalString = FinalString + sItemName + ",,PASS,,\n";
                                }
                                else
                                {
                                    FinalString = FinalString + sItemName + ",,,FAIL," + sErrCode + "\n";
                                }
                            }
                            else
                            {
                                FinalString = FinalString + eachLine + "\n";
                            }
                        }
                    }
					
                    // FileMode.Create truncates the file, so FinalString must already hold every
                    // kept line at this point.
                    using (FileStream fs = new FileStream(sRootReportPath, FileMode.Create, FileAccess.ReadWrite))
                    {
                        using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                        {
                            sw.Write(FinalString);
                            if (IsWrited == false)           // Didnot find the same test item, so write it into report at the last line
                            {                                
                                if (bFirst)
                                {
                                    // The seeding row fills both the third and fourth columns with
                                    // N/A. Rows appended here use WriteLine's line ending, while
                                    // rebuilt rows use \n.
                                    sw.WriteLine(sItemName + ",,N/A,N/A,");
                                }
                                else if (bPass)
                                {
                                    sw.WriteLine(sItemName + ",,PASS,,");
                                }
                                else
                                {
                                    sw.WriteLine(sItemName + ",,,FAIL," + sErrCode);
                                }
                            }													
                        }
                    }
                }
            }
			catch (Exception e)
			{
				throw e;
			}
		}

        public static int CTL_CODE(int DeviceType, int Function, int Method, int Access)
		{
            // Packs the fields into one control code: device type in bits 16 and up, access in
            // bits 14–15, function in bits 2–13 and method in bits 0–1. For example,
            // CTL_CODE(FILE_DEVICE_HAL, 1, METHOD_BUFFERED, FILE_ANY_ACCESS) is 0x01010000 | 0x4,
            // which is 0x01010004.
            return ((DeviceType << 16) | (Access << 14) | (Function << 2) | Method);
		}

        public static bool ReadNvItemInt(ref int nvItem, ref int value)
        {
            // Sends the read command to the modem processor. nvItem and value go by reference so
            // the native call can use and update them, and the return is that call's success flag.
            return smem_proc_comm_send_cmd(SMEM_PROC_COMM_MODEM_PROC, SMEM_PROC_COMM_NV_READ, ref nvItem, ref value);
        }

        public static bool WriteNvItemInt(ref int nvItem, ref int value)
        {
            // Same call as ReadNvItemInt, but with the write command code.
            return smem_proc_comm_send_cmd(SMEM_PROC_COMM_MODEM_PROC, SMEM_PROC_COMM_NV_WRITE, ref nvItem, ref value);
        }
		#endregion //Generate report - Common function
    }
}
