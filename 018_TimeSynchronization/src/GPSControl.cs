/*
 * Reads NMEA sentences from a serial GPS receiver and keeps the latest RMC fields for the form to
 * poll. Open must succeed before GetGPS runs on its own thread, passing each line to the nested
 * NmeaParser until any exception stops it. The parser checks the checksum with ChecksumAndSplit
 * and Xor8, then ParseGPRMC writes status, position, time and date into this instance's public
 * fields. GetGPSTime, called from other threads, turns the stored time and date strings into a
 * SYSTEMTIME.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TimeSynchronization
{
	/// <summary>
	/// Summary description for GPSControl.
	/// </summary>
	public class GPSControl
	{
		SerialPort serialPort1;

		/// <summary>
		/// Written by the reader thread and read by the UI thread without locking; each stays null
		/// until the first GPRMC sentence with a matching checksum.
		/// </summary>
		public string m_PositionState, m_Latitude, m_Longitude, m_PositionStatus;
		public string m_UTCTime, m_Date, m_MSLAltitude, m_Speed;
		public int m_Velocity, m_NorthVelocity, m_EastVelocity;
		
		private int year, month, day, hour, minute, second;

		NmeaParser nmeaParser = new NmeaParser();
		public bool bCloseForm = false;

		public GPSControl()
		{
			serialPort1 = new SerialPort();
			nmeaParser.gps = this;
		}
		
		public bool Open()
		{
			try
			{
				serialPort1.PortName = "COM4";
				serialPort1.BaudRate = 4800;
				serialPort1.Parity = Parity.None;
				serialPort1.DataBits = 8;
				serialPort1.StopBits = StopBits.One;
				serialPort1.Handshake = Handshake.None;

				serialPort1.Open();
				return true;
			}
			catch
			{
				// Any exception gives false, including a missing port or one left open by an
				// earlier call, because setting PortName on an open port throws.
				return false;
			}
		}

		public bool IsOpen()
		{
			return serialPort1.IsOpen;
		}

		public void Close()
		{
			serialPort1.Close();
		}

		public void GetGPS()
		{
			try
			{
				while(true)
				{
					// ReadLine blocks until a line ends and drops the line ending; the re-added
					// "\r\n" is stripped again by ParseString.
					string rdStr = serialPort1.ReadLine() + "\r\n";

					nmeaParser.ParseString(rdStr);
				}
			}
			catch
			{
				// Any exception from reading or parsing ends the loop and the thread without a
				// report.
				return;
			}
		}

		public int GetGPSTime(ref SYSTEMTIME systemTime)
		{
			// Only "V" is treated as no fix; without a parsed time and date the call fails as well.
			if( m_PositionState == "V" )
				return TimeSync.FAILTOGETDATA;

			string t = m_UTCTime, d = m_Date;
			if( t == null || t.Length < 6 || d == null || d.Length < 6 )
				return TimeSync.FAILTOGETDATA;

			// Only the first six characters of each string are used: time "123456.00" gives
			// 12:34:56 with the fraction dropped, and the date is read as day, month, then a
			// two-digit year plus 2000. A non-digit in those places makes Convert.ToInt32 throw to
			// the caller.
			day = Convert.ToInt32( d.Substring(0, 2) );
			month = Convert.ToInt32( d.Substring(2, 2) );
			year = Convert.ToInt32( d.Substring(4, 2) ) + 2000;
			hour = Convert.ToInt32( t.Substring(0, 2) );
			minute = Convert.ToInt32( t.Substring(2, 2) );
			second = Convert.ToInt32( t.Substring(4, 2) );

			systemTime.wYear = Convert.ToUInt16( year );
			systemTime.wMonth = Convert.ToUInt16( month );
			systemTime.wDay = Convert.ToUInt16( day );
			systemTime.wHour = Convert.ToUInt16( hour );
			systemTime.wMinute = Convert.ToUInt16( minute );
			systemTime.wSecond = Convert.ToUInt16( second );

			return TimeSync.SUCCESS;
		}

		#region Convert NMEA to Time
		// GPS 內送之格林威治時間為 日期時間混合數據
		private void ConvertTime( string s )
		{
            if ((s == "000000") || (s == "")) return;

			this.StringToTime( s );
		}

		// 將字串時間轉換成結構時間
		private void StringToTime( string s )
		{
			int time;
			
			// Needs at least 12 characters, read as three four-digit groups: month*100 plus
			// two-digit year, hour*100 plus minute, then seconds*100 plus hundredths, so "0930"
			// gives 9:30 and "4512" gives second 45.
			time = Convert.ToInt32( s.Substring(0,4) );
			year = time % 100 + 2000;
			month = time / 100;

			time = Convert.ToInt32( s.Substring(4, 4) );
			hour = time / 100;
			minute = time % 100;

			time = Convert.ToInt32( s.Substring(8, 4) );
			second = time / 100;


		}
		#endregion

		#region NMEA Parser
		private class NmeaParser
		{
			private const string _GPRMCSentenceId = "GPRMC" ;
			public  string _time, _day;
			public GPSControl gps;

			// measure velocity m/s
			public int velocity;
			public string[] _gsvfields;

			// velocity,decimal km/h
			public string _groundvelocity;

			public bool ParseString(string data)
			{

				if (!data.StartsWith("$"))
				{
					return false;
				}

				data = data.Replace("\r", "");
				data = data.Replace("\n", "");

				data = data.Substring( 1, data.Length - 1 );

				string[] fields = ChecksumAndSplit(data);
				if (fields == null)
				{
					return false;
				}

				string sentence = fields[0] ;
				// Only "GPRMC" changes state; any other sentence with a valid checksum still
				// returns true and does nothing.
				switch (sentence)
				{
					case _GPRMCSentenceId :
						ParseGPRMC(fields);
					break;

				}


				return true;
			}

			// 解析GPRMC文字串
			private void ParseGPRMC(string[] fields)
			{
				// The parsed values go to the GPSControl instance doing the reading.
				GPSControl gps = this.gps;

				// 載運體經緯度，狀態資料
				CheckField(fields[3],9);
				// Number and hemisphere letter are joined, so "2503.1234" and "N" give
				// "2503.1234N".
				gps.m_Latitude = fields[3] + fields[4];
				CheckField(fields[5],10);
				gps.m_Longitude = fields[5] + fields[6];
				CheckField(fields[2],11);
				gps.m_PositionStatus = fields[2];
				gps.m_PositionState = fields[2];

				// 抓出速度資料
				_groundvelocity = fields[7];
				CheckField(fields[7],12);
				// Keeps only the part before the dot, so "12.7" gives 12; an empty field fails
				// TryParse and sets velocity to 0.
				int.TryParse(_groundvelocity.Split(new Char[] {'.'})[0], out this.velocity);

				// 時間資料
				CheckField(fields[1],13);
				_time = fields[1];
				gps.m_UTCTime = fields[1];

				// A sentence with fewer than ten fields throws IndexOutOfRangeException in this
				// method, which ends GetGPS's loop.
				CheckField(fields[9],14);
				_day = fields[9];
				gps.m_Date = fields[9];
			}
			#endregion
		}

		#region CheckSum
		//傳回字串陣列
		private static string[] ChecksumAndSplit(string data)
		{
			string[] fields = data.Split(new char[] {','});
			// This throws for a first field shorter than five characters; the array is replaced
			// before any return.
			fields[0] = fields[0].Substring(0, 5);
			// The two hex digits after the "*" are read as the expected checksum.
			int star = data.LastIndexOf('*');
			if ( star < 0 || data.Length < star + 3 )
				return null;
			int sum = Convert.ToInt32( data.Substring( star + 1, 2), 16 );
			data = data.Substring( 0, star );
			int realsum = Xor8(data.ToCharArray());
			// Each appended ',' XORs 0x2C into realsum, so it only alternates between two values
			// and can match only if the sums agree or differ by 0x2C.
			for ( int idx = 0; idx < sum; idx++ )
			{
				if( realsum == sum ) break;
				data += ",";
				fields = data.Split(new Char[] {','});
				realsum = Xor8(data.ToCharArray());
			}
			if ( realsum != sum )
				return null;

			// Split runs on the text before '*', so fields[0] is the full sentence id and each
			// appended ',' adds an empty last field.
			return data.Split(new char[] {','});
		}


		//Put through xor8 using the given data
		private static int Xor8(char[] dataBytes)
		{
			//Xor the data
			int result = 0;

			// XOR of every character between '$' and '*', e.g. "AB" gives 0x41 ^ 0x42 = 0x03.
			for (int i = 0; i < dataBytes.Length; i++)
				result ^= (int)dataBytes[i];

			//Return the received result
			return result;
		}
		#endregion

		private static void CheckField(string field, int pass)
		{
			if (field == null)
			{
				MessageBox.Show("m" + pass + ".");
			}
		}

	}
}
