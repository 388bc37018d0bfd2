/*
 * Holds a serial port set up in the constructor for COM9 at 9600 baud, 8N1; GetNITZTime returns
 * FAILTOGETDATA whether or not that port is open, showing a message box first when it is closed.
 */
using System.IO.Ports;
using System.Windows.Forms;

namespace TimeSynchronization
{
	/// <summary>
	/// Summary description for NITZControl.
	/// </summary>
	public class NITZControl
	{
		SerialPort serialPort1;

		int year, month, day, hour, minute, second, timezone;
		
		public NITZControl()
		{
			serialPort1 = new SerialPort();
			serialPort1.PortName = "COM9";
			serialPort1.BaudRate = 9600;
			serialPort1.Parity = Parity.None;
			serialPort1.DataBits = 8;
			serialPort1.StopBits = StopBits.One;
			serialPort1.Handshake = Handshake.None;
			serialPort1.Encoding = System.Text.Encoding.Default;
		}

		public int GetNITZTime(ref SYSTEMTIME systemTime)
		{
			if( serialPort1.IsOpen == false )
			{
				MessageBox.Show("Open");
				return TimeSync.FAILTOGETDATA;
			}

			return TimeSync.FAILTOGETDATA;
				
		}
	}
}
