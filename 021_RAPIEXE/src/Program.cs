/*
 * A command-line entry point that routes on two words. The first is GetSettings, GetAppInfo,
 * GetWav, GetProgram or SetSettings, and the second picks the settings group or gives a directory.
 * GetAppInfo, GetWav and GetProgram fill a list through GetFileInfo and write it as XML under
 * \USER_DATA\CYVATRA only when the list is non-empty. SetSettings either applies a group silently
 * or opens the CYVATRADeployment form. Unknown words are written to the Log rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices; 

namespace RAPI_EXE
{
    partial class Program
    {
        #region Function "SetSettings"  and "GetSettings" Method

        static void Main(string[] args)
        {
           // One Log instance serves every branch, so each outcome, including an unknown command,
           // leaves a log entry.
           Log log = new Log();

           // args is indexed without a length check, so running with no arguments throws
           // IndexOutOfRangeException before any logging happens.
           switch (args[0])
            {
                case "GetSettings":
                    // Branches that read args[1] also throw when only one argument is given, e.g.
                    // "GetSettings" alone.
                    switch (args[1])
                    {
                    case "All":
                        GetSettings.All();
                        break;
                    case "Description":
                        GetSettings.Description();
                        break;
                    case "AutoRun":
                        GetSettings.AutoRun();
                        break;
                    case "BarcodeReader":
                        GetSettings.BarcodeReader();
                        break;
                    case "ButtonAssignment":
                        GetSettings.ButtonAssignmentFunction();
                        break;
                    case "CellularData":
                        GetSettings.CellularData();
                        break;
                    case "ComPortMapping":
                        GetSettings.ComPortMapping();
                        break;
                    case "RFIDReader":
                        GetSettings.RFIDReader();
                        break;
                    case "WiFi":
                        GetSettings.WiFi();
                        break;
                    case "WirelessManager":
                        GetSettings.WirelessManager();
                        break;
                    case "Network":
                        GetSettings.Network();
                        break;
                    case "SystemSetting":
                        GetSettings.SystemSetting();
                        break;
                    // AutoInstallation and FileTransfer are accepted by SetSettings but not here,
                    // so "GetSettings FileTransfer" ends in this log entry.
                    default:
                            log.WriteLog(args[0].ToString(), args[1].ToString(), args[1].ToString() + " is a wrong command");
                        break;
                    }
                    break;
            
                case "GetAppInfo":
                    {
                        AppInfoList appInfoList = new AppInfoList();
                        GetFileInfo gf = new GetFileInfo();
                        // The search starts at the device root "\" and fills appInfoList through
                        // the ref parameter.
                        gf.SearchEXE(@"\", ref appInfoList);

                        // An empty result is logged as FAIL and leaves any earlier AppInfo.xml on
                        // disk unchanged.
                        if(appInfoList.Count > 0)
                        { 
                            XmlTool.Save(@"\USER_DATA\CYVATRA\AppInfo\AppInfo.xml", appInfoList);
                            log.WriteLog("GetAppInfo", "Get EXE icon", "OK");
                        }
                        else
                            log.WriteLog("GetAppInfo", "EXE not found", "FAIL");
                    };
                    break;

                case "GetWav":
                    {
                        // args[1] is the folder to scan, checked for existence before GetWav reads
                        // it.
                        DirectoryInfo WavDir = new DirectoryInfo(args[1]);
                        if (!WavDir.Exists)
                        {
                            log.WriteLog("GetWav", "Directory not exist", "FAIL");
                            // This break leaves the outer switch, skipping the scan and the XML
                            // save.
                            break;
                        }
                        MobileDeployment.TransferList wavInfoList = new MobileDeployment.TransferList();
                        GetFileInfo gf = new GetFileInfo();
                        gf.GetWav(args[1], ref wavInfoList);

                        if (wavInfoList.Count > 0)
                        {
                            XmlTool.Save(@"\USER_DATA\CYVATRA\Settings\Wav.xml", wavInfoList);
                            log.WriteLog("GetAppInfo", "Get EXE icon", "OK");
                        }
                        else
                            log.WriteLog("GetAppInfo", "EXE not found", "FAIL");
                    };
                    break;

                case "GetProgram":
                    {
                        // The requested directory is logged before the existence check, so even a
                        // missing folder leaves a trace.
                        log.WriteLog(args[1], args[1], args[1]);
                        DirectoryInfo ProgramDir = new DirectoryInfo(args[1]);
                        if (!ProgramDir.Exists)
                        {
                            log.WriteLog("GetProgram", "Directory not exist", "FAIL");
                            break;
                        }
                        AppInfoList programInfoList = new AppInfoList();
                        GetFileInfo gf = new GetFileInfo();
                        gf.GetProgram(args[1], ref programInfoList);

                        if(programInfoList.Count > 0)
                        {
                            XmlTool.Save(@"\USER_DATA\CYVATRA\Program\Program.xml", programInfoList);
                            log.WriteLog("GetProgram", "Get EXE icon", "OK");
                        }
                        else
                            log.WriteLog("GetProgram", "EXE not found", "FAIL");
                    };
                    break;

                case "SetSettings":
                    { 
                        switch (args[1])
                        {
                            // Both spellings run the same TimeSync, and any third argument is
                            // ignored.
                            case "TimeSync0":
                            case "TimeSync":
                            {
                                SetSettings.TimeSync();
                            };
                            break;

                            // Every name in this group shares one rule based on the argument
                            // count, checked below.
                            case "All": 
                            case "Description": 
                            case "AutoInstallation":
                            case "AutoRun": 
                            case "BarcodeReader": 
                            case "ButtonAssignment":
                            case "CellularData": 
                            case "ComPortMapping": 
                            case "WiFi": 
                            case "WirelessManager": 
                            case "Network": 
                            case "FileTransfer": 
                            case "SystemSetting":
                            case "RFIDReader":

                            // Exactly three arguments mean a silent run. Two, or four or more,
                            // open the form instead. For example, "SetSettings WiFi Invisible"
                            // calls SetSettings.WiFi(), while "SetSettings WiFi" shows the window.
                            if (args.Length == 3)
                            {
                                // With three arguments and any third word other than "Invisible",
                                // nothing is applied and nothing is logged.
                                if (args[2] == "Invisible")
                                {
                                    switch (args[1])
                                    {
                                        case "All":
                                            SetSettings.All();
                                            // Only after a full apply, and only when the update
                                            // result file exists, is the install-station result
                                            // file rewritten.
                                            if (UserDataInfo.UpdateResultTXT.Exists)
                                            {
                                                // An existing file is deleted and a missing one is
                                                // created empty. Either way, the StreamWriter below
                                                // writes it fresh.
                                                if (!UserDataInfo.CDSInstallStationResultTXT.Exists)
                                                    UserDataInfo.CDSInstallStationResultTXT.Create().Close();
                                                else
                                                {
                                                    UserDataInfo.CDSInstallStationResultTXT.Delete();
                                                }
                                                // append is false, so the file holds only the line
                                                // written next.
                                                StreamWriter UBX = new StreamWriter(UserDataInfo.CDSInstallStationResultTXT.FullName, false);
                                                // The "d" format prints the integer 1 as-is, so the
                                                // file holds the single line "Package=1".
                                                UBX.WriteLine("Package={0:d}", 1);
                                                UBX.Close();
                                            }
                                            break;
                                        case "Description":
                                            SetSettings.Description();
                                            break;
                                        case "AutoInstallation":
                                            SetSettings.AutoInstallation();
                                            break;
                                        case "AutoRun":
                                            SetSettings.AutoRun();
                                            break;
                                        case "BarcodeReader":
                                            SetSettings.BarcodeReader();
                                            break;
                                        case "ButtonAssignment":
                                            SetSettings.ButtonAssignmentFunction();
                                            break;
                                        case "CellularData":
                                            SetSettings.CellularData();
                                            break;
                                        case "ComPortMapping":
                                            SetSettings.ComPortMapping();
                                            break;
                                        case "WiFi":
                                            SetSettings.WiFi();
                                            break;
                                        case "WirelessManager":
                                            SetSettings.WirelessManager();
                                            break;
                                        case "Network":
                                            SetSettings.Network();
                                            break;
                                        case "FileTransfer":
                                            SetSettings.FileTransfer();
                                            break;
                                        case "SystemSetting":
                                            SetSettings.SystemSetting();
                                            break;
                                        case "RFIDReader":
                                            SetSettings.RFIDReader();
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Application.Run shows the form with the full argument array and
                                // blocks until the form closes.
                                Application.Run(new CYVATRADeployment(args));
                            }
                            break;
                            // Any SetSettings group name outside the lists above is logged as a
                            // wrong command under args[1].
                            default:
                                log.WriteLog(args[0].ToString(), args[1].ToString(), args[1].ToString() + " is a wrong command");
                            break;
                        }
                    }
                    break;
                default:
                        // An unknown first word is logged with args[0] in all three log fields.
                        log.WriteLog(args[0].ToString(), args[0].ToString(), args[0].ToString() + " is a wrong command");
                    break;
            }
        }
        #endregion
    }
}
