/*
 * Walks a directory tree depth-first and collects files into a list passed by reference. It
 * gathers .wav files as transfer entries, .lnk shortcuts resolved through LinkFileInfo to their
 * targets, and .exe files; each program entry gets an icon made by GetAppIcon. Files whose name
 * exactly matches an entry in defaultExe are skipped. Each recursive call has its own try, so an
 * error ends only that directory's scan while the caller goes on with the sibling directories.
 */
using System;
using System.Drawing.Imaging;
using System.IO;


namespace RAPI_EXE
{
	class GetFileInfo
	{
		//Required by AUM
		private string[] defaultExe = {   
										   "AutoLoader.exe",
										   "AutoRun.exe",
										   "AGPS.exe",
										   "Unlock.exe",
										   "KeyStatusMix.exe",
										   "WR.exe", 		   
										   "RAPI_EXE.exe",
										   "calnot.exe",
										   "cgacutil.exe",
										   "cmd.exe",
										   "connmc.exe",
										   "control.exe",
										   "ctlpnl.exe",
										   "eventrst.exe",
										   "explorer.exe",
										   "intermecEx25Proc.exe",
										   "ipconfig.exe",
										   "mshta.exe",
										   "msmqadm.exe",
										   "ndisconfig.exe",
										   "net.exe",
										   "netlogctl.exe",
										   "netstat.exe",
										   "ping.exe",
										   "rapisrv.exe",
										   "repllog.exe",
										   "rnaapp.exe",
										   "route.exe",
										   "sdc_gina.exe",
										   "sdcgina.exe",
										   "sdcsupp.exe",
										   "shell.exe",
										   "tracert.exe",
										   "udp2tcp.exe",
										   "unload.exe",
										   "wceload.exe",
										   /*for TimeSynchronization APP*/	
										   "TimeSynchronization.exe",
										   "PowerMenu.exe",
										   "GPRSConnect.exe"
		                                   };
		
		public void GetWav(string sDir,ref MobileDeployment.TransferList infoList)
		{
			GetAppIcon ga = new GetAppIcon();
			try
			{
				foreach (string f in Directory.GetFiles(sDir,"*.wav"))
				{
					bool isPass = false;				
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(f);			
					for ( int i = 0 ; i < defaultExe.Length ; ++i )
					{
						// The == operator compares ordinally and case-sensitively, so Ping.exe is
						// not skipped by the ping.exe entry.
						if ( fileInfo.Name == defaultExe[i] )
						{
							isPass = true;
							break;
						}
					}
			
					if ( isPass == false )
					{
						// Only Filename, the full path from GetFiles, is set on the transfer
						// entry.
						MobileDeployment.Transfer xferInfor = new MobileDeployment.Transfer();  
						xferInfor.Filename = f;
						infoList.Add(xferInfor);
					}
				}
				
				// Files of this directory are added before any subdirectory's files, giving
				// pre-order output.
				foreach(string d in Directory.GetDirectories(sDir))
				{
					GetWav(d,ref infoList);
				}				
			}
			catch(System.Exception excpt)
			{
				Console.WriteLine(excpt.Message);
			}
			
			return;
			
		}
		
		public void GetProgram(string sDir ,ref AppInfoList infoList)
		{
			GetAppIcon ga = new GetAppIcon();
			
			try
			{
				foreach (string f in Directory.GetFiles(sDir,"*.lnk"))
				{
					bool isPass = false;
					
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(f);
				
					for ( int i = 0 ; i < defaultExe.Length ; ++i )
					{
						if ( fileInfo.Name == defaultExe[i] )
						{
							isPass = true;
							break;
						}
					}
			
					if ( isPass == false )
					{
						
						AppInfo app = new AppInfo();
						// LocationExtension is set only when Prase or PraseWM found a target.
						// Location can still be null here if checkLocationPath found no file.
						LinkFileInfo lnkfi = LinkFileInfo.getLinkFileInfo(fileInfo);
						
						if(lnkfi.LocationExtension != null)
						{

							app.Filename = lnkfi.Location;
							// The icon goes to the Program icon folder, named after the target,
							// while Shortcut keeps the shortcut's own file name.
							app.IconPath = ga.GetProgramIcon(lnkfi.Location);
							app.Shortcut = lnkfi.Name;
							
							// A target without an icon (e.g. a missing program) is left out.
							if (app.IconPath != null)
								infoList.Add(app);
						}
					
					}
				
				}
				
				
				foreach(string d in Directory.GetDirectories(sDir))
				{
					GetProgram(d,ref infoList);
				}
				
				
			}
			catch(System.Exception excpt)
			{
				Console.WriteLine(excpt.Message);
			}
			
			return ;
			
		}
		
		
		//Get All Exe
		public void SearchEXE(string sDir, ref AppInfoList infoList)
		{
			GetAppIcon ga = new GetAppIcon();
			
			try
			{
				foreach (string f in Directory.GetFiles(sDir,"*.exe"))
				{
					bool isPass = false;
					
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(f);
					
					for ( int i = 0 ; i < defaultExe.Length ; ++i )
					{
						if ( fileInfo.Name == defaultExe[i] )
						{
							isPass = true;
							break;
						}
					}
					
					if ( isPass == false )
					{
						AppInfo app = new AppInfo();
						
						app.Filename = f;
						// A file without an icon, or whose icon save throws, is left out and the scan goes on.
						try
						{
							app.IconPath = ga.GetIcon(f);					
							if (app.IconPath != null)
								infoList.Add(app);
						}
						catch(System.Exception iconExcpt)
						{
							Console.WriteLine(iconExcpt.Message);
						}
					}
				}
				
				
				// Recursion has no depth limit and follows every subdirectory that
				// Directory.GetDirectories returns.
				foreach(string d in Directory.GetDirectories(sDir))
				{
					SearchEXE(d,ref infoList);
				}
				
				
			}
			catch(System.Exception excpt)
			{
				Console.WriteLine(excpt.Message);
			}
			
			return ;
			
		}
		
		
	}
}
