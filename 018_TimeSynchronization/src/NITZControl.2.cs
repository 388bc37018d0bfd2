/*
 * Sends AT commands over a serial port to a GSM module to read the operator name and the time the
 * network reports in a ^SIND: nitz line. CheckPort opens the port, queries the operator with
 * AT+COPS?, asks for NITZ reporting and then closes the port. GetGSMTime runs a helper thread that
 * resets the module, waits and asks for NITZ reporting again. It then reads lines until a NITZ
 * report arrives and converts that report into a SYSTEMTIME. Results come back as the class's
 * integer codes, with 0 for success.
 */
using System;
using System.IO.Ports;

namespace TimeSynchronization
{
	public class NITZControl
	{
		private SerialPort GSMPort = new SerialPort("SWI9:", 115200);
		private const int SUCCESS = 0;
		private const int FAILTOGETDATA = 10;
		public const int GSMOFF = 100;
		public const int GPRSONUSEING = 200;
		public const int NOTSUPPORT = 300;

		public NITZControl()
		{
            this.GSMPort.DataBits = 8;
            this.GSMPort.Parity = Parity.None;
            this.GSMPort.StopBits = StopBits.One;
            // A timeout of -1 means reads block until a whole line arrives.
            this.GSMPort.ReadTimeout = -1;           
		}

        public int CheckPort(ref string copsName)
        {
            if (!Open())
            {
                return GPRSONUSEING;
            }
            WriteStr("AT+COPS?\r\n");
            string strString = "";
            // Polls until a line containing +COPS: is read; ReadStr reads only when bytes are
            // waiting, so strString keeps its last value between empty polls.
            do{
                ReadStr(ref strString);
            } while(!strString.Contains("+COPS:"));

            try
            {
                // Takes the text between the first and last double quote, e.g. +COPS: 0,0,"ABC"
                // gives ABC; with no quotes the computed length is -1 and Substring throws.
                copsName = strString.Substring(strString.IndexOf('"') + 1, strString.LastIndexOf('"') - (strString.IndexOf('"') + 1));
            }
            catch { Close(); return FAILTOGETDATA; }

            WriteStr("AT^SIND=nitz,2\r\n");
            do
            {
                ReadStr(ref strString);
            } while (!strString.Contains("^SIND: nitz"));

            try
            {
                // The result is discarded: only whether a quoted value exists matters, and an
                // exception is reported as NOTSUPPORT.
                strString.Substring(strString.IndexOf('"') + 1, strString.LastIndexOf('"') - (strString.IndexOf('"') + 1));
            }
            catch { Close(); return NOTSUPPORT; }

            Close();
            return SUCCESS;
        }

		public bool Open()
		{
			try
			{
				this.GSMPort.Open();
			}
			catch
			{
				return false;
			}
			return true;
		}

		public void Close()
		{
			this.GSMPort.DiscardInBuffer();
			this.GSMPort.Dispose();
		}

		public int GetGSMTime(ref SYSTEMTIME sysTime)
		{
			string strString = null;

			//Start AT thread
			System.Threading.Thread threadAT = new System.Threading.Thread(new System.Threading.ThreadStart(ATThread));
			threadAT.Start();
            // Join blocks until ATThread has sent both commands, including its 15-second sleep.
            threadAT.Join();

			// Each line is read as it arrives; ReadLine waits until the next line comes in.
			while ((strString = this.GSMPort.ReadLine()) != null)
			{
				if (strString.Contains("^SIND: nitz"))
				{
					string strDateTime = "";
					try
					{
						// Keeps the text from just after the first quote up to the last carriage
						// return.
						strDateTime = strString.Substring(strString.IndexOf('"') + 1, strString.LastIndexOf('\r') - (strString.IndexOf('"') + 1));
					}
					catch { return FAILTOGETDATA; }

					char[] delimiterChars = { ',', '\"', '/' , ':'};
					string[] words = strDateTime.Split(delimiterChars);

					int Hour = Convert.ToInt16(words[3]);
					int Min = Convert.ToInt16(words[4]);
					int Sec = Convert.ToInt16(words[5]);
					int Ms = 0;
					int Year, Month, Day, TimeZone;
					// Two-digit years 80 to 99 map to 1980 to 1999 and 00 to 79 map to 2000 to
					// 2079, e.g. 24 gives 2024.
					if (Convert.ToInt16(words[0]) >= 80)
					{
						Year = 1900 + Convert.ToInt16(words[0]);
					}
					else
					{
						Year = 2000 + Convert.ToInt16(words[0]);
					}
					Month = Convert.ToInt16(words[1]);
					Day = Convert.ToInt16(words[2]);
					TimeZone = Convert.ToInt16(words[7]);
					// not support DST info

					System.DateTime DateTimeGot = new System.DateTime(Year, Month, Day, Hour, Min, Sec, Ms);
                    DateTimeGot = DateTimeGot.AddSeconds(9);//there is 9 seconds delay
					// The offset in words[7] is multiplied by 15 minutes, so a value of 8 adds 120
					// minutes.
					DateTimeGot = DateTimeGot.AddMinutes(TimeZone * 15);

					sysTime.year = (UInt16)DateTimeGot.Year;
					sysTime.month = (UInt16)DateTimeGot.Month;
					sysTime.dayOfWeek = (UInt16)DateTimeGot.DayOfWeek;
					sysTime.day = (UInt16)DateTimeGot.Day;
					sysTime.hour = (UInt16)DateTimeGot.Hour;
					sysTime.minute = (UInt16)DateTimeGot.Minute;
					sysTime.second = (UInt16)DateTimeGot.Second;
					sysTime.milliseconds = (UInt16)DateTimeGot.Millisecond;

					return SUCCESS;
				}
			}

			return FAILTOGETDATA;
		}

		private void WriteStr(string str)
		{
			this.GSMPort.WriteLine(str);
		}

		private bool ReadStr(ref string str)
		{
			if (this.GSMPort.BytesToRead > 0)
			{
				str = this.GSMPort.ReadLine();
				return true;
			}
			return false;
		}

		private void ATThread()
		{
			WriteStr("AT+CFUN=1,1\r\n");
			System.Threading.Thread.Sleep(15000);
			WriteStr("AT^SIND=nitz,2\r\n");
		}
	}
}
