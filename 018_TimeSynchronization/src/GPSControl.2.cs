using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TimeSynchronization
{
    //SYSTEMTIME结构体
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        /// <summary>
        /// The field order and ushort sizes match the Win32 SYSTEMTIME layout, so the struct can be
        /// passed directly to native time functions.
        /// </summary>
        public ushort year;
        public ushort month;
        public ushort dayOfWeek;
        public ushort day;
        public ushort hour;
        public ushort minute;
        public ushort second;
        public ushort milliseconds;
    } ;

  
    public class GPSControl : Control
    {

       //const
        const int SUCCESS = 0;
        const int FAILTOGETDATA = 10;		//得不到GPS数据
        //接收的信息类型
        const int RMC = 1;
        const int GSA = 2;
        const int GGA = 4;
        const int GSV = 8;

        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;
        const uint GENERIC_EXECUTE = 0x20000000;
        const uint GENERIC_ALL = 0x10000000;
        const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
        const uint OPEN_EXISTING = 3;
        

        //Dllimport
        [DllImport("coredll", SetLastError = true)]
        private static extern IntPtr CreateFile(
                 string lpFileName,         // file name     文件名 
                 uint dwDesiredAccess,      // access mode   访问模式
                 uint dwShareMode,          // share mode    共享模式
                 IntPtr lpSecurityAttributes,  // SD            安全描述
                 uint dwCreationDisposition,   // how to create 如何创建
                 uint dwFlagsAndAttributes,    // file attributes属性
                 IntPtr hTemplateFile          // handle to template file模板文件
                 );
        [DllImport("coredll")]
        private static extern bool ReadFile(
                 IntPtr hFile,           // handle to file       哪个文件
                 byte[] lpBuffer,        // data buffer          数据缓冲区
                 int nNumberOfBytesToRead,   // number of bytes to read    读出字节数
                 ref int lpNumberOfBytesRead,    // number of bytes read    实际读出字节数
                 ref int lpOverlapped        // overlapped buffer  重叠的缓冲
                 );
        [DllImport("coredll.dll", CharSet = CharSet.Unicode)]
        private static extern int CloseHandle(IntPtr hObject);
        //variable declaration
        private IntPtr GPSPort;

        //local flag 
        public bool bCloseForm = false;
        private string comPortName = "";

        //local   var
        //-----------------从GPS中获得的时间数据---------------------
        private int xhour ;
        private int xminute ;
        private int xsecond;
        private int xyear;
        private int xmonth;
        private int xday;
        public string m_PositionState = "";
        //----------------------------------------------------------

        //Constructor 
        public GPSControl()
        {
            // The built-in receiver is read through this device name rather than a COM port.
            comPortName = "GPD1:";
           
        }

        //Public function definition
        public bool Open()
        {
            //Open the serial port 
            GPSPort = CreateFile(comPortName,
                           GENERIC_READ | GENERIC_WRITE,
                           0,
                           IntPtr.Zero,
                           OPEN_EXISTING,
                           FILE_ATTRIBUTE_NORMAL,
                           IntPtr.Zero);

            //If return's value is -1,the open is failed ,otherwise is success.
            if ((Int32)GPSPort != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// This is only meaningful after Open has run, because GPSPort starts as zero and not -1.
        /// </summary>
        public bool IsOpen()
        {
            if ((Int32)GPSPort != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 关闭Application运行结束.
        /// This method use to close the hand of GPS port.And close the GPS port.
        /// </summary>
        public void Close()
        {
            //Close the GPS Port .
            CloseHandle(GPSPort);
        }
        /// <summary>
        /// This method calculate the checksum with the string .
        /// </summary>
        /// <param name="sentence">Received from GPS</param>
        /// <returns>The checksum as two hex digits.</returns>
        static string GetChecksum(string sentence)
        {
            //Initialize the result by the first char after '$'.
            Byte result_check_sum = Convert.ToByte(sentence[sentence.IndexOf('$') + 1]);
            //For loop 
            for (Int32
               i = sentence.IndexOf('$') + 2; i < sentence.IndexOf('*'); i++)
            {
                //XOR the last number to calculated checksum
                result_check_sum ^= Convert.ToByte(sentence[i]);
            }
            //return the result with the formate of Hex.
            return result_check_sum.ToString("X2");
        }
        /// <summary>
        /// This function use to get GPS data continuous
        /// </summary>
        public void GetGPS()
        {
            //initialize the local variable.
            string str = "";
            string strGps = "";
            // Loops until bCloseForm is set, so it is meant to run on its own thread. Each read
            // blocks in ReadFile or sleeps briefly when there is no data.
            while (true)
            {
                if (bCloseForm)
                {
                    return;
                }
                else
                {
                    //Read the string from the GPS port.
                    if (ReadStr(ref str) == true)
                    {
                        //In NMEA format char is \n.
                        foreach (string s in str.Split('\n'))
                        {
                            // A chunk from one read can end partway through a sentence. That
                            // fragment fails the checksum or lacks "$GPRMC," and is dropped rather
                            // than joined with the next read.
                            strGps = s;
                            //Judget if the string contains this substring.
                            if (strGps.Contains("$GPRMC,") == true)
                            {
                                //Split contains substring.
                                string[] strSplit = strGps.Split(',', '*');
                                //Get valildation data
                                string strValidation = strSplit[strSplit.Length - 1];
                                //Trim String and  Judget it .
                                if (strValidation.TrimEnd('\r') == GetChecksum(strGps) && strSplit[1] != "")
                                {
                                    // Runs only when the checksum matches and the time field is
                                    // present; the time field is hhmmss, so "034853" gives hour 3,
                                    // minute 48, second 53. Fractional seconds after the six
                                    // digits are ignored.
                                    xhour = Convert.ToInt16(strSplit[1].Substring(0, 2));
                                    xminute = Convert.ToInt16(strSplit[1].Substring(2, 2));
                                    xsecond = Convert.ToInt16(strSplit[1].Substring(4, 2));
                                    if (strSplit[2] != "")
                                    {
                                        // Keeps the last non-empty status field. GetGPSTime treats
                                        // only "A" as a valid fix.
                                        m_PositionState = strSplit[2];
                                    }
                                    // Index 9 is the date only when the sentence carries the usual
                                    // field count. A shorter sentence that still passes the
                                    // checksum throws IndexOutOfRange here, and nothing in this
                                    // method catches it.
                                    if (strSplit[9] != "")
                                    {
                                        // The date field is ddmmyy, so the year is read from the
                                        // last two digits and the day from the first two.
                                        xyear = Convert.ToInt16(strSplit[9].Substring(4, 2));
                                        xmonth = Convert.ToInt16(strSplit[9].Substring(2, 2));
                                        xday = Convert.ToInt16(strSplit[9].Substring(0, 2));
                                    }

                                    //"$GPRMC,034853,A,2929.8173,N,10557.4505,E,0.58,29.57,211007,,*15"
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns SUCCESS and fills sysTime only when the last accepted RMC status was "A".
        /// Otherwise, or on any exception while building the date, it returns FAILTOGETDATA and
        /// leaves sysTime unchanged.
        /// </summary>
        public int  GetGPSTime( ref  SYSTEMTIME sysTime)
        {
            //確保時間準確
            System.Threading.Thread.Sleep(300);

            int nRet = SUCCESS;
            try
            {
                if (m_PositionState == "A")
                {
                    DateTime MyTime = new DateTime();
                    // The offset is taken for the current local time, so a daylight-saving change
                    // near the fix can shift the result by the DST amount.
                    TimeSpan timeZoneOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
                    //加上GPS的時、分、秒
                    MyTime = MyTime.AddHours(xhour);
                    MyTime = MyTime.AddMinutes(xminute);
                    MyTime = MyTime.AddSeconds(xsecond);
                    //加上GPS的年、月、日
                    MyTime = MyTime.AddYears(xyear + 1999);
                    MyTime = MyTime.AddMonths(xmonth - 1);
                    MyTime = MyTime.AddDays(xday - 1);
                    // GPS time is UTC. Adding the offset the device reports for now gives local
                    // time, and this may roll the date forward or back.
                    DateTime now = MyTime + timeZoneOffset;

                    sysTime.year = (UInt16)(now.Year);
                    sysTime.month = (UInt16)now.Month;
                    sysTime.dayOfWeek = (UInt16)now.DayOfWeek;
                    sysTime.day = (UInt16)now.Day;
                    sysTime.hour = (UInt16)now.Hour;
                    sysTime.minute = (UInt16)(now.Minute);
                    sysTime.second = (UInt16)now.Second;
                    sysTime.milliseconds = (UInt16)now.Millisecond;
                }
                else
                {
                    nRet = FAILTOGETDATA;
                }
            }
            catch
            {
                nRet = FAILTOGETDATA;
            }
           
            return nRet;
        }

        //Private function 
        private bool ReadStr(ref string str)
        {
            // One read returns at most 1000 bytes, which is enough for several complete NMEA
            // sentences.
            byte[] temp = new byte[1000];
            int count = 0;
            int buflen = 0;
            bool inEx = false;

            //read serial buffer;
            try
            {
                //get infomation from the GPS port. If success then read from GPS port.
                Boolean RetValue = ReadFile(GPSPort, temp, 1000, ref count, ref buflen);

                //Is failed or not bytes.
                if (RetValue == false || count == 0)
                {
                    //Get nothing sleep 10ms
                    System.Threading.Thread.Sleep(FAILTOGETDATA);
                    inEx = true;
                }
                else
                {
                    //retrun text
                    str = System.Text.Encoding.Default.GetString(temp, 0, count);
                    str.Trim();
                }

                if (inEx)
                {
                    inEx = false;
                    return false;
                }

                return true;
            }
            catch
            {
                return false;

            }
        }
    }
}
