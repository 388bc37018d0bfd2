/*
 * Resolves a host name, takes its first IPv4 address and sends one ICMP echo through the Windows
 * CE iphlpapi functions. It returns the round-trip time in milliseconds, or -1, and gives a text
 * description through info. The handle from IcmpCreateFile is closed after IcmpSendEcho on both
 * the failure path and the success path.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace TimeSynchronization
{
    public class SwPing
    {
 
        [DllImport(@"\windows\iphlpapi.dll", SetLastError=true)]
        private static extern IntPtr IcmpCreateFile();

        [DllImport(@"\windows\iphlpapi.dll", SetLastError=true)]
        private static extern bool IcmpCloseHandle(IntPtr handle);

        [DllImport(@"\windows\iphlpapi.dll", SetLastError=true)]
        private static extern int IcmpSendEcho(
            IntPtr icmpHandle,
            int destinationAddress,
            string requestData,
            short requestSize,
            ref IP_OPTION_INFORMATION requestOptions,
            ref ICMP_ECHO_REPLY replyBuffer,
            int replySize,
            int timeout);      

        [DllImport(@"\windows\coredll.dll", SetLastError=true)]
        private static extern uint GetLastError();

        /// <summary>
        /// Sequential layout follows the native reply record; Data is marshaled as an inline
        /// 250-character buffer, so Marshal.SizeOf(reply) includes it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
        private struct ICMP_ECHO_REPLY
        {
            public int Address;
            public int Status;
            public int RoundTripTime;
            public short DataSize;
            public short Reserved;
            public IntPtr DataPtr;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=250)]
            public string Data;

            public IP_OPTION_INFORMATION Options;
        }

        public struct IP_OPTION_INFORMATION 
        {
            public byte TTL;
            public byte TOS;
            public byte Flags;
            public byte OptionsSize;
            public IntPtr OptionsData;
        }     

        public static int ping(string ip, int timeout, out string info)
        {

            IPEndPoint oIP;
            try
            {
                IPHostEntry host = Dns.GetHostEntry(ip);
                int i = 0;
                // Stops at the first InterNetwork (IPv4) address; a lookup failure or an index
                // past the list lands in the catch and leaves oIP null.
                for (; i <= host.AddressList.Length; i++) 
                { 
                    if (host.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    { break; } 
                }
                
                oIP = new IPEndPoint(host.AddressList[i], 0);
            }
            catch (System.Exception)
            {
                oIP = null;
            }

            // Also returns -1 off Windows CE, because the imports point at that platform's system
            // DLLs.
            if (oIP == null || (System.Environment.OSVersion.Platform != PlatformID.WinCE))
            {
                info = "ip error!";
                return -1;
            }

            int tt = -1;

            IP_OPTION_INFORMATION ipo = new IP_OPTION_INFORMATION();
            ICMP_ECHO_REPLY reply = new ICMP_ECHO_REPLY();

            IntPtr hIP = IcmpCreateFile();
            // The address bytes, in network order, are read as an Int32 in machine byte order,
            // which is the form IcmpSendEcho takes.
            int ipaddr =  BitConverter.ToInt32(oIP.Address.GetAddressBytes(), 0); 
            string data = "pingtest123456789";
            ipo.TTL = 255;

            // Returns the number of replies in the buffer; 0 means failure, and GetLastError then
            // gives the code.
            int nBytes = IcmpSendEcho(hIP, ipaddr, data, (Int16) data.Length, ref ipo, ref reply, Marshal.SizeOf(reply), timeout);

            if (nBytes == 0)
            {
                uint errno = GetLastError();
                info = "ping " + ip + " failed, error " + errno.ToString() + ".";
                IcmpCloseHandle(hIP);
                return -1;
            }

            // A status of 0 means the echo came back; any other status leaves tt at -1 and reports
            // a timeout.
            if (reply.Status == 0)
            {
                tt = reply.RoundTripTime;
                info = "ping bytes=" + data.Length.ToString() + " time=" + tt.ToString() + "ms TTL=" + ipo.TTL.ToString();
            }
            else
            {
                info = "ping " + ip + " timed out.";             
            }

            IcmpCloseHandle(hIP);

            return tt;
        }
    }
}
