/*
 * Reads a shortcut file as text and works out the program it starts, its extension and its
 * arguments. getLinkFileInfo creates an instance and calls loadFileInfo, which reads the whole
 * file and hands the text to Prase. Prase looks for an .exe, .bat or .cab path directly; otherwise
 * PraseWM resolves a "#:" key through the registry. Both paths end in checkLocationPath, which may
 * prefix \windows\ or clear the location.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Text;
namespace RAPI_EXE
{
public class LinkFileInfo
	{   
        private const string CLEAR_KEYWORD = @"#\";

		/// <summary>
		/// File name
		/// </summary>
		private string name;
		private string full_name;
		private string location;
		private string locationExtension;
		private string locationArgument;
		/// <summary>
		/// Get File in LINK
		/// </summary>
		/// <param name="link">Link所在文件名</param>
		public static LinkFileInfo getLinkFileInfo(FileInfo link)
		{
			LinkFileInfo linkFi = new LinkFileInfo();
			linkFi.loadFileInfo(link);
			return linkFi;
		}

		private void loadFileInfo(FileInfo link)
		{
			name = link.Name;
			full_name = link.FullName; 
            FileStream fs;
            fs = link.OpenRead();
            Byte[] buffer = new byte[50];
            UTF8Encoding temp = new UTF8Encoding(true);
            string text = "";
            int count;
            while ((count = fs.Read(buffer, 0, buffer.Length)) > 0)
            {
                text += temp.GetString(buffer, 0, count);
            }
            fs.Close();
			Prase(text);
		}

		public String Name
		{get{return name;}}
		public String FullName
		{get{return full_name;}}
		public String Location
		{get{return location;}}
		public String LocationExtension
		{get{return locationExtension;}}
		public String LocationArgument
		{get{return locationArgument;}}

		
	    private void PraseWM(string path)
		{ 
			
			int len = path.Length;
			if(len == 0) return;
			string wmkey="";
			string keypara="";
			int i,j,k;

				path = path.Replace("\0", "");
                path = path.Replace("\r\n", "");
				i = path.IndexOf("#:");
				if(i >= 0)
				{    
					i++;
					j = path.IndexOf(" ", i);
					if(j>0)
					{
						// len cancels out, so the length is j - i. For "#:foo bar", i becomes 1
						// and j is 5, so wmkey is ":foo" and keypara is "bar"; the key keeps its
						// leading colon.
						wmkey = path.Substring(i, len-i-(len - j));
						keypara = path.Substring(j +1);
					}
					else
					{
						k = path.IndexOf("?", i);
						if(k>0)
						{
							wmkey = path.Substring(i, len-i-(len - k));
							keypara = path.Substring(k +1);
						}
						else
						{
							wmkey = path.Substring(i);
							keypara = "";
						}
					}

					// The command is looked up under HKLM\Software\Microsoft\Shell\Rai\<wmkey>.
					// Values "0" and "1" must both exist, and "1" holds the command line.
					RegistryKey regkey =  Registry.LocalMachine;
					regkey = regkey.OpenSubKey(@"Software\Microsoft\Shell\Rai");
					if(regkey == null) return;
					regkey = regkey.OpenSubKey(wmkey);
					if (regkey == null) return;
					 
					string WMtype;
					WMtype = (string)regkey.GetValue("0"); 
					if(WMtype == null) return;

					string Wm_path;
					Wm_path = (string)regkey.GetValue("1");
					if(Wm_path == null) return;
			  
				 	Wm_path = Wm_path.Replace("\0", "");
                    Wm_path = Wm_path.Replace("\r\n", "");
					 
					// A command that itself contains a colon is parsed again as another key, with
					// a "#" prefix.
					if(Wm_path.IndexOf(":") >= 0)
					{
						PraseWM("#"+Wm_path);
						return;
					}
					int m;
					m = Wm_path.IndexOf(".exe");
					// Only commands with ".exe" after the first character continue; this search is
					// case-sensitive, unlike the one in Prase.
					if(m<=0) return;
					i=Wm_path.IndexOf(" ", m);

					if(i>0)
					{
						// Keeps the text up to the first space after .exe: "\windows\a.exe -x"
						// gives location "\windows\a.exe" and argument "-x". Without a space, the
						// argument comes from keypara.
						this.location = Wm_path.Substring(0, Wm_path.Length-(Wm_path.Length - i));
						this.locationExtension = ".exe";
						this.locationArgument = Wm_path.Substring(i+1);
					}
					else
					{
						this.location = Wm_path;
						this.locationExtension = ".exe";
						this.locationArgument = keypara;
					}
					checkLocationPath();
				}

 		}


		private void Prase(string path)
		{

			if(path == null) return;

			path = path.Replace("\0", "");
            path = path.Replace("\r\n", "");
			int len = path.Length;
			if(len == 0) return;
			
            int j, i;
			// The first .exe wins over .bat and .cab, matched case-insensitively; k marks the end
			// of the extension.
			j = path.IndexOf(".exe",  StringComparison.OrdinalIgnoreCase);
            if (j < 0)
                j = path.IndexOf(".bat",  StringComparison.OrdinalIgnoreCase);
			if (j < 0)
                j = path.IndexOf(".cab",  StringComparison.OrdinalIgnoreCase);

			if(j < 0)
			{
				PraseWM(path);
					return;
			}
			int k = j+4;
			i = path.IndexOf(@"\");
			if (i < 0)
			{
				i = path.IndexOf("#");
				if (i >= 0)
					i++;
			}
			

			if (i < 0 || j < 0 || j < i) return;
			// For 22#"\Windows\app.exe" -a, i is the first backslash at 4 and k is just past
			// ".exe". Location becomes \Windows\app.exe, and the argument found below is -a. If
			// the first backslash comes after the extension, j < i and nothing is set.
			this.location = path.Substring(i, k-i);
            if (this.location == null || this.location.Length == 0) return;
            this.location = this.location.Replace(@"""", "");
            
            checkLocationPath();

			// Runs even when checkLocationPath cleared location, so LocationExtension can be set
			// while Location is null.
			this.locationExtension = path.Substring(j, 4);
            this.locationExtension.Trim();
            int l = path.IndexOf(" ", k);
            int m = path.Length;
            if (l > 0 && m > l)
            {
                this.locationArgument = path.Substring(l + 1, m - l - 1);
                this.locationArgument = this.locationArgument.TrimEnd((char[])null);
            }
		}

        /// <summary>
        /// A path that does not exist is retried under \windows\, so app.exe becomes
        /// \windows\app.exe. If that is missing too, location becomes null; an exception from
        /// FileInfo leaves location as it was.
        /// </summary>
        private void checkLocationPath()
        {
            try
            {
                FileInfo fi = new FileInfo(location);
                if (!fi.Exists)
                {
                    this.location = @"\windows\" + location;
                    fi = new FileInfo(location);
                    if (!fi.Exists)
                    {
                        this.location = null;
                        return;
                    }                        
                }
            }
            catch (Exception)
            {}
        }
    }
}
