/*
 * Fixed device paths for settings XML files and result text files are kept twice, as string
 * constants and as static FileInfo objects built from the same text. Operation, OperationList and
 * OperationDefinition are plain data types: a list of numbered file entries plus an int delay. Log
 * appends one timestamped, comma-separated line per call to a fixed log file, creating the log
 * folder first. Failures while opening or writing that file are ignored, so logging never
 * interrupts the caller.
 */
using System;
using System.Collections.Generic;

namespace RAPI_EXE
{
	/// <summary>
	/// UserData路径信息
	/// </summary>
	class UserDataInfo
	{
		/// <summary>
		/// Paths start with a backslash and have no drive letter, so they resolve from the device
		/// root. Each constant repeats the path of a FileInfo field below, so a path change has to
		/// be made in both places.
		/// </summary>
		public const	string	description = "\\USER_DATA\\CYVATRA\\Settings\\Description.xml";
		public const	string	autoInstallation = "\\USER_DATA\\CYVATRA\\Settings\\AutoInstallation.xml";
		public const	string	autorun = "\\USER_DATA\\CYVATRA\\Settings\\AutoRun.xml";
		public const    string  barcodeReader = "\\USER_DATA\\CYVATRA\\Settings\\BarcodeReader.xml";
		public const	string	buttonAssignment ="\\USER_DATA\\CYVATRA\\Settings\\ButtonAssignment.xml";
		public const	string	cellularData = "\\USER_DATA\\CYVATRA\\Settings\\CellularData.xml";
		public const	string	comPortMapping = "\\USER_DATA\\CYVATRA\\Settings\\ComPortMapping.xml";
		public const	string	fileTransfer = "\\USER_DATA\\CYVATRA\\Settings\\FileTransfer.xml";
		public const	string	wifi = "\\USER_DATA\\CYVATRA\\Settings\\WiFi.xml";
		public const	string	wirelessManager = "\\USER_DATA\\CYVATRA\\Settings\\WirelessManager.xml";
		public const	string	network = "\\USER_DATA\\CYVATRA\\Settings\\Network.xml";
		public const    string  systemSetting = "\\USER_DATA\\CYVATRA\\Settings\\SystemSetting.xml";
		public const	string	RFIDReader = "\\USER_DATA\\CYVATRA\\Settings\\RFIDReader.xml";
		public const	string	CDSInstallStationResult =  @"\USER_DATA\CDSAgent\CDSInstallStationResult.txt";
		public const    string	UpdateResult = @"\USER_DATA\CDSAgent\UpdateResult.txt";
		
		/// <summary>
		/// These FileInfo objects are created once, when the class is first used. FileInfo caches
		/// file state after the first property read, so Exists or Length can be stale unless
		/// Refresh is called.
		/// </summary>
		public static System.IO.FileInfo DescriptionXML			=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\"+"Description.xml");
		public static System.IO.FileInfo AutoInstallationXML	=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\"+"AutoInstallation.xml");
		public static System.IO.FileInfo AutoRunXML				=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" + "AutoRun.xml");
		public static System.IO.FileInfo BarcodeReaderXML		=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" + "BarcodeReader.xml");
		public static System.IO.FileInfo ButtonAssignmentXML	=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" +	"ButtonAssignment.xml");
		public static System.IO.FileInfo CellularDataXML		=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" + "CellularData.xml");
		public static System.IO.FileInfo ComPortMappingXML		=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" + "ComPortMapping.xml");
		public static System.IO.FileInfo FileTransferXML		=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" + "FileTransfer.xml");
		public static System.IO.FileInfo WiFiXML				= 	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" + "WiFi.xml");
		public static System.IO.FileInfo WirelessManagerXML		=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" + "WirelessManager.xml");
		public static System.IO.FileInfo NetworkXML				= 	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" + "Network.xml");
		public static System.IO.FileInfo SystemSettingXML		=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" + "SystemSetting.xml");
		public static System.IO.FileInfo RFIDReaderXML			=	new System.IO.FileInfo("\\USER_DATA\\CYVATRA\\Settings\\" +	"RFIDReader.xml");
		/// <summary>
		/// Unlike the settings files, the two result text files sit under the CDSAgent folder
		/// rather than CYVATRA\Settings.
		/// </summary>
		public static System.IO.FileInfo CDSInstallStationResultTXT = new System.IO.FileInfo(@"\USER_DATA\CDSAgent\CDSInstallStationResult.txt");
		public static System.IO.FileInfo UpdateResultTXT		=	new System.IO.FileInfo(@"\USER_DATA\CDSAgent\UpdateResult.txt");
	}

	/// <summary>
	/// 操作码类
	/// </summary>
	public class Operation
	{
		public int	    Number	  {get; set;}
		/// <summary>
		/// Filename and FilePath are stored separately, and nothing in this class joins them.
		/// </summary>
		public string	Filename  {get; set;}
		public string	FilePath  {get; set;}
	}

	/// <summary>
	/// 文件列表类
	/// </summary>
	public class OperationList: List<Operation>
	{

	}

	/// <summary>
	/// 操作内容类
	/// </summary>
	public class OperationDefinition
	{
		/// <summary>
		/// A new instance starts with an empty list and a Delay of 0, so FileList is only null if a
		/// caller assigns null to it.
		/// </summary>
		public OperationDefinition()
		{
			FileList    =   new OperationList();
			Delay		=   0;
		}

		public OperationList	FileList { get; set; }
		public int				Delay    { get; set; }
	}

	/// <summary>
	/// 日志操作类
	/// </summary>
	class Log
	{
		/// <summary>
		/// Each call opens the file, writes exactly one line and releases the file in finally, so
		/// no handle stays open between calls.
		/// </summary>
		public void WriteLog(string strCommand,string strAction,string strResult)
		{
			System.IO.FileStream	FileStreamInst		=	null;
			System.IO.StreamWriter	StreamWriterInst	=	null;
			string					LogFilePath			=	@"\USER_DATA\CYVATRA\Log\CYVATRAClient.log";

			// The folder check and create run outside the try, so an exception here reaches the
			// caller, unlike errors raised while opening or writing the file.
			if (!System.IO.Directory.Exists(@"\USER_DATA\CYVATRA\Log"))
			{
				System.IO.Directory.CreateDirectory(@"\USER_DATA\CYVATRA\Log");
			}

			try
			{
			     
				if (System.IO.File.Exists(LogFilePath) == true)
				{
					FileStreamInst		=	new System.IO.FileStream(LogFilePath,System.IO.FileMode.Append);
				}
				else 
				{
					FileStreamInst		=	new System.IO.FileStream(LogFilePath,System.IO.FileMode.Create);
				}
			
				StreamWriterInst	 =   new System.IO.StreamWriter(FileStreamInst);
			
				// The line has the form "dd-MM-yyyy/hh:mm:ss, Copy, Start, OK" for
				// WriteLog("Copy", "Start", "OK"). hh is a 12-hour hour with no AM/PM marker, and
				// arguments are joined as given, so a comma inside one adds a field.
				StreamWriterInst.WriteLine(System.DateTime.Now.ToString("dd-MM-yyyy/hh:mm:ss") + ", " + strCommand + ", " + strAction + ", " + strResult);

			}
			catch
			{   //LOG是辅助文件，操作不成功不予以处理
			}
			finally
			{
				// The writer is closed before the stream so its buffered text reaches the stream
				// first. Either may still be null if opening the file threw.
				if (StreamWriterInst != null)
				{
					StreamWriterInst.Close();
				}
				if (FileStreamInst != null )
				{
					FileStreamInst.Close();
				}
			}
		}
	}
}
