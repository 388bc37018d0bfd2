using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;

namespace TimeSynchronization
{
    /// <summary> 
    /// A small managed C#.NET class to access the internet time sever. It uses SNTP / UDP at port 123. 
    /// </summary> 
    /// <remarks> 
    /// This classes supports SNTP version 3 (=IPv4, RFC 1305) and returns the time received from the server
    /// as a local DateTime value. There is no SNTP v4 support because the data format and sematics of SNTP v4
    /// differ significantly from previous versions (it is not backwards compatible).
    /// </remarks> 
    public class SNTPClient
    {
        public SNTPClient() { /* Default constructor */ }

        #region Data

        private Thread timeThread;
        private UdpClient TimeSocket;
        private string sTimeServer =  "";
        private AutoResetEvent m_Event = new AutoResetEvent(false);

        /// <summary>
        /// 48 Bytes de longitud de SNTPData 
        /// </summary>
        public static byte[] SNTPData = new byte[SNTPDataLength];
        #endregion
        #region Return Value
        private const int SUCCESS = 0;
        private const int FAILTOGETDATA = 10;
        #endregion
        #region Constant

        private const byte SNTPDataLength = 48;

        /* Offsets of fields within the timestamp protocol data unit. */
        private const byte offReferenceID = 12;
        private const byte offReferenceTimestamp = 16;
        private const byte offOriginateTimestamp = 24;
        private const byte offReceiveTimestamp = 32;
        private const byte offTransmitTimestamp = 40;

        #endregion

        #region Properties

        /// <summary>
        /// Time value received from the time server, converted to local time. 
        /// </summary>
        private DateTime ReceiveTimestamp
        {
            get
            {
                DateTime date = ComputeDate(this.GetMilliSeconds(offReceiveTimestamp));
                // The server time is UTC; the offset is taken for the current date, so it includes
                // daylight saving if active.
                TimeSpan span = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
                date = date + span;
                return date;
            }
        }

        #endregion


        #region Support Functions

        private DateTime ComputeDate(ulong milliseconds)
        {
            TimeSpan span = TimeSpan.FromMilliseconds(milliseconds);
            // NTP counts seconds from 1900-01-01; with a UTC offset of +8 hours, for example, the
            // value becomes local time.
            DateTime date = new DateTime(1900, 1, 1);
            date += span;
            return date;  
        }

        private ulong GetMilliSeconds(byte offset)
        {
            ulong intpart = 0, fractpart = 0;

            for (int i = 0; i <= 3; i++)
            {
                intpart = 256 * intpart + SNTPData[offset + i];
            }
            for (int i = 4; i <= 7; i++)
            {
                fractpart = 256 * fractpart + SNTPData[offset + i];
            }

            // The fraction is in units of 2^-32 seconds: 0x80000000 gives 500 ms. The product fits
            // in 64 bits, because fractpart is below 2^32.
            ulong milliseconds = intpart * 1000 + (fractpart * 1000) / 0x100000000L;
            return milliseconds;
        }

        /// <summary>
        /// Initializes the NTPClient.
        /// </summary>
        private void Initialize()
        {
            // Set version number to 3 and Mode to 3 (Client) 
            SNTPData[0] = 0x1B;
            for (int i = 1; i < 48; i++)
            {
                SNTPData[i] = 0;
            } 
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Connects to the time server and retrieves the time. 
        /// </summary>
        /// <param name="timeServer">Domain name of the time server.</param>
        public int Connect(string timeServer)
        {
            Initialize();

            string strInfo;
            int rc = 0;
            // A 30-second ping must succeed first; a round trip of 0 ms also counts as a failure
            // here.
            rc = SwPing.ping(timeServer, 1000 * 30, out strInfo);
            if (rc <= 0)
            {
                return FAILTOGETDATA;
            }
            sTimeServer = timeServer;

            m_Event.Reset();
            timeThread = new Thread(new ThreadStart(SNTPThread));
            timeThread.Start();
 
            // Wait for thread to signal
            bool bSuccess = m_Event.WaitOne(1000 * 10, false);
            
            // Done with socket and thread
            if (TimeSocket != null)
            {
                // Closing the socket unblocks a Receive that is still waiting, so the thread can
                // finish.
                TimeSocket.Close();
            }
            if (timeThread != null)
            {
                timeThread.Abort();
            }

            if (!bSuccess)
            {
                return FAILTOGETDATA;
            }

            return SUCCESS;
        }
        /// <summary>
        /// Check if the response from server is valid
        /// </summary>
        private bool IsResponseValid()
        {
            if (SNTPData.Length < SNTPDataLength)
                return false;
            
            return true;
        }
        public void GetSNTPTime(ref SYSTEMTIME sysTime)
        {
            DateTime DateTimeGot = this.ReceiveTimestamp;

            sysTime.year = (UInt16)DateTimeGot.Year;
            sysTime.month = (UInt16)DateTimeGot.Month;
            sysTime.dayOfWeek = (UInt16)DateTimeGot.DayOfWeek;
            sysTime.day = (UInt16)DateTimeGot.Day;
            sysTime.hour = (UInt16)DateTimeGot.Hour;
            sysTime.minute = (UInt16)DateTimeGot.Minute;
            sysTime.second = (UInt16)DateTimeGot.Second;
            sysTime.milliseconds = (UInt16)DateTimeGot.Millisecond;
        }

        #endregion

        private void SNTPThread()
        {
            int i = 0;
            // Same first-IPv4 search as the ping; if none is found, this throws and the event is
            // never set.
            IPHostEntry host = Dns.GetHostEntry(sTimeServer);
            
            for (; i <= host.AddressList.Length; i++)
            {
                if (host.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                { break; }
            }

            // Port 123 is the standard NTP port.
            IPEndPoint iep = new IPEndPoint(host.AddressList[i], 123);

            // Create time socket as a connectionless, datagram socket
            TimeSocket = new UdpClient();
            
            try
            {
                TimeSocket.Connect(iep);

                TimeSocket.Send(SNTPData, SNTPData.Length);

                byte[] reply = TimeSocket.Receive(ref iep);

                TimeSocket.Close();

                // Replies shorter than 48 bytes are dropped, so no event is set and Connect times
                // out.
                if (reply == null || reply.Length < SNTPDataLength)
                {
                    return;
                }

                // Replaces the shared buffer, so the timestamp offsets read from the reply.
                SNTPData = reply;

                if (!IsResponseValid())
                {
                    return;
                }

                // Signal that the response has arrived
                m_Event.Set();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Truncates the string at its first NUL character; a string without one is left unchanged.
        /// </summary>
        private static void getsubstring(ref string gstr)
        {
            for (int i = 0; i < gstr.Length; i++)
            {
                if (gstr.Substring(i, 1) == "\0")
                {
                    gstr = gstr.Substring(0, i);
                    return;
                }
            }
        }
 
    }
}
