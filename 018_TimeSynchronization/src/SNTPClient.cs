using System;
using System.Net.Sockets;

namespace TimeSynchronization
{
	/// <summary>
	/// Summary description for SNTPClient.
	/// </summary>
	public class SNTPClient
	{		
		/// <summary>
		/// Returns SUCCESS for any server name.
		/// </summary>
		public int Connect( string timeServer )
		{
            return TimeSync.SUCCESS;
		}

		// 取得 SNTP 的日期時間
		public int GetSNTPTime( ref SYSTEMTIME systemTime )
		{
			// create NTPClient
			NTPClient client = new NTPClient();
			// connect to server
			if(!client.Connect())
				return TimeSync.FAILTOGETDATA;

			// retrieve date and time
			DateTime dt = client.GetTime();
			
			systemTime.wYear = Convert.ToUInt16( dt.Year );
			systemTime.wMonth = Convert.ToUInt16( dt.Month );
			systemTime.wDay = Convert.ToUInt16( dt.Day );
			systemTime.wHour = Convert.ToUInt16( dt.Hour );
			systemTime.wMinute = Convert.ToUInt16( dt.Minute );
			systemTime.wSecond = Convert.ToUInt16( dt.Second );

			// close connection
			Disconnect();

			return TimeSync.SUCCESS;
		}

		private void Disconnect()
		{
		}
	}
}
