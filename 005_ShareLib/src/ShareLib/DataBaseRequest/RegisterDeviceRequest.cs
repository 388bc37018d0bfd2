/*
 * Registers a device by flattening system, CPU and other hardware info into a positional string
 * array and sending it through the base class's ExecuteNonQuery. Any exception is logged and
 * reported as failure.
 */
using ShareLib.Talvavel;
using ShareLib.Net;
using System;
using System.Text.RegularExpressions;

namespace ShareLib.DataBaseRequest
{
    /// <summary>
    /// 註冊裝置
    /// </summary>
    public class RegisterDeviceRequest : BaseDataBaseRequest
    {
        Log m_Log = new Log("RegisterDeviceRequest");
        public RegisterDeviceRequest(HttpService httpService) :
           base(httpService)
        {
            
        }

        public bool Do(CDS_SYSINFO sysInfo, string modelName, string productNum, string deviceID, CDS_CUPINFO cupInfo, CDS_OTHERINFO otherInfo)
        {
            try
            {
                // The pattern is not anchored, so any serial containing 13 alphanumerics in a row
                // passes unchanged, even a 16-character one. Anything else is sent as "empty". A
                // null serial throws and ends in the catch.
                string serialNumber = (Regex.IsMatch(sysInfo.SerialNum, "[a-zA-Z0-9]{13}")) ? sysInfo.SerialNum : "empty";
                    //必須為13個英數字，不然會出現Timeout的問題。

                string[] parSt = new string[] {     productNum,  
                                                    serialNumber, 
                                                    sysInfo.DevDesc,
                                                    "0", 
                                                    sysInfo.SerialNumPCBA, 
                                                    deviceID, 
                                                    sysInfo.WiFiAddress,
                                                    sysInfo.BTAddress,
                                                    "",
                                                    sysInfo.IMEI,
                                                    "0",
                                                    "0",
                                                    cupInfo.ToString(),
                                                    (Convert.ToInt32(Regex.Match(otherInfo.FlashSize, "[0-9]{1,}").Value) * 1024).ToString(),
                                                    Regex.Match(otherInfo.RAMSize, "[0-9]{1,}").Value.ToString(),
                                                    modelName,
                                                    "A/B/G/N",  //先找這組
                                                    otherInfo.BTVersion
                                                }   ;
                // Entry positions in the array are significant. Flash size keeps its first run of
                // digits times 1024, so "16 GB" gives "16384". With no digits, Convert.ToInt32
                // throws and Do returns false. RAM size keeps only its first run of digits, or an
                // empty string if there are none.
                int nRet = ExecuteNonQuery(13, parSt);

                // Any non-negative result counts as success.
                return (nRet >= 0);
            }
            catch (Exception e)
            {
                // Exceptions and negative results both end as false, so callers cannot tell them
                // apart. The log line records the method name and the exception message.
                m_Log.Writeln(string.Format("{0} Exception : {1}", "Do", e.Message));
                return false;
            }
            
           
        }
    }
}
