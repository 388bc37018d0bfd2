/*
 * Drives ShareLib's network clients against local peers: FTPClient against an FtpPeer rooted in a
 * temp folder, InvokeService against an HttpPeer that returns a WSDL for GET and a SOAP envelope
 * otherwise, and the database request classes against an HttpPeer answering with whatever row text
 * a local variable holds. Each HTTP peer records its requests, so the tests check both what a
 * client returns and the exact request line it sent. Failure paths are covered too: a wrong
 * password, a control connection closed without a reply, a method the WSDL lacks, zero or empty
 * row answers, and a service nobody listens for.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ShareLib;
using ShareLib.DataBaseRequest;
using ShareLib.Net;
using ShareLib.Net.FTP;
using ShareLib.Talvavel;
using Xunit;

public class ClientTests
{
    static string TempDir()
    {
        // A GUID suffix gives each call its own new folder, so tests and reruns do not share
        // files.
        string dir = Path.Combine(Path.GetTempPath(), "sharelib-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void FtpClientUploadsListsAndDownloads()
    {
        string root = TempDir(), local = TempDir();
        using (var server = new FtpPeer(root, "cfg", "cpw"))
        {
            // The port comes from the peer; the user id and password match those the peer was
            // created with.
            var ftp = new FTPClient { Host = "127.0.0.1", Port = server.Port, UserID = "cfg", UserPW = "cpw" };
            Assert.True(ftp.Login());
            string file = Path.Combine(local, "job.xml");
            File.WriteAllText(file, "<JOB>1</JOB>");

            // The root starts out empty, so landing at root/jobs/job.xml shows the upload created
            // the jobs folder.
            Assert.True(ftp.Upload("/jobs/job.xml", file));
            Assert.Equal("<JOB>1</JOB>", File.ReadAllText(Path.Combine(root, "jobs", "job.xml")));
            string[] list = null;
            Assert.True(ftp.ListDirectory("/jobs", ref list));
            // The listing gives full remote paths, not bare file names.
            Assert.Equal(new[] { "/jobs/job.xml" }, list);
            long size = 0;
            Assert.True(ftp.GetFileSize("/jobs/job.xml", ref size));
            // 12 is the byte length of the 12 ASCII characters written above.
            Assert.Equal(12, size);

            string md5 = "", copy = Path.Combine(local, "copy.xml");
            // md5 is compared with GetLocalFileMD5 of the uploaded source file, so the hash
            // Download reports matches the original content.
            Assert.True(ftp.Download("/jobs/job.xml", copy, ref md5));
            Assert.Equal("<JOB>1</JOB>", File.ReadAllText(copy));
            Assert.Equal(Utilities.GetLocalFileMD5(file), md5);

            Assert.True(ftp.Rename("/jobs/job.xml", "/jobs/done.xml"));
            string text = "";
            Assert.True(ftp.ReadRemoteText("/jobs/done.xml", ref text));
            Assert.Equal("<JOB>1</JOB>", text);
            // DeleteDirectory removes /jobs even though done.xml is still inside it.
            Assert.True(ftp.DeleteDirectory("/jobs"));
            Assert.False(Directory.Exists(Path.Combine(root, "jobs")));
            // a file that is not there is neither sized nor downloaded
            Assert.False(ftp.Download("/jobs/done.xml", copy));
            ftp.Logout();
        }
    }

    [Fact]
    public void FtpLoginFailsWithAWrongPassword()
    {
        using (var server = new FtpPeer(TempDir(), "cfg", "cpw"))
        {
            var ftp = new FTPClient { Host = "127.0.0.1", Port = server.Port, UserID = "cfg", UserPW = "wrong" };
            // After a refused login, listing fails as well.
            Assert.False(ftp.Login());
            string[] list = null;
            Assert.False(ftp.ListDirectory("/", ref list));
        }
    }

    [Fact]
    public void FtpLoginFailsWhenTheServerClosesTheConnection()
    {
        // a server that accepts and closes the control connection without a reply
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        // Accepting one connection and closing it at once gives the client an end of stream where
        // it expects the greeting.
        Task.Run(() => server.AcceptTcpClient().Close());
        var ftp = new FTPClient { Host = "127.0.0.1", Port = ((IPEndPoint)server.LocalEndpoint).Port, UserID = "cfg", UserPW = "cpw" };
        // Login runs on a task so that a hang shows up as Wait(5000) returning false instead of
        // blocking the test; the result must then be false.
        Task<bool> login = Task.Run(() => ftp.Login());
        Assert.True(login.Wait(5000));
        Assert.False(login.Result);
        server.Stop();
    }

    /// <summary>
    /// The WSDL holds only a types section: GetSW takes strPN as a string and iStation as an int,
    /// and returns an ArrayOfString. With no message, port or binding elements, Invoke has only
    /// this schema to build the call from.
    /// </summary>
    const string Wsdl = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
        "<wsdl:definitions xmlns:s=\"http://www.w3.org/2001/XMLSchema\" xmlns:tns=\"http://tempuri.org/\" xmlns:wsdl=\"http://schemas.xmlsoap.org/wsdl/\" targetNamespace=\"http://tempuri.org/\">\r\n" +
        "<wsdl:types><s:schema elementFormDefault=\"qualified\" targetNamespace=\"http://tempuri.org/\">\r\n" +
        "<s:element name=\"GetSW\"><s:complexType><s:sequence><s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"strPN\" type=\"s:string\" /><s:element minOccurs=\"1\" maxOccurs=\"1\" name=\"iStation\" type=\"s:int\" /></s:sequence></s:complexType></s:element>\r\n" +
        "<s:element name=\"GetSWResponse\"><s:complexType><s:sequence><s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"GetSWResult\" type=\"tns:ArrayOfString\" /></s:sequence></s:complexType></s:element>\r\n" +
        "</s:schema></wsdl:types></wsdl:definitions>";

    [Fact]
    public void SoapClientReadsTheWsdlAndInvokes()
    {
        // The handler returns the WSDL for GET and, for any other method, an envelope with two
        // strings in GetSWResult.
        using (var peer = new HttpPeer((req, body) => req.HttpMethod == "GET" ? Wsdl :
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
            "<GetSWResponse xmlns=\"http://tempuri.org/\"><GetSWResult><string>OS_1.2</string><string>HP_3.4</string></GetSWResult></GetSWResponse></soap:Body></soap:Envelope>"))
        {
            var soap = new InvokeService();
            // Initial fetches the WSDL, as the first recorded request line shows: the service path
            // with ?WSDL appended.
            Assert.True(soap.Initial(peer.Url + "WS_GetSW.asmx"));
            string[] result = null;
            // Both arguments are given as strings; the request body carries them under the
            // schema's element names, strPN and iStation.
            Assert.True(soap.Invoke("GetSW", new[] { "CP60A1234567", "14" }, ref result));
            Assert.Equal(new[] { "OS_1.2", "HP_3.4" }, result);
            Assert.Equal("/WS_GetSW.asmx?WSDL", peer.Requests[0].Split('\n')[0]);
            Assert.Contains("<strPN>CP60A1234567</strPN>", peer.Requests[1]);
            Assert.Contains("<iStation>14</iStation>", peer.Requests[1]);
            // a method the service does not offer is not sent
            Assert.False(soap.Invoke("Missing", new string[0], ref result));
            // Still two requests, the WSDL fetch and the one GetSW call, so the unknown method was
            // refused before anything was sent.
            Assert.Equal(2, peer.Requests.Count);
        }
    }

    [Fact]
    public void SoapClientReadsAWsdlWhoseSchemaHasNoPrefix()
    {
        // as Axis writes it: the schema in the default namespace, its types under xsd
        string wsdl = Wsdl.Replace("xmlns:s=", "xmlns:xsd=").Replace("\"s:", "\"xsd:")
            .Replace("<s:schema", "<schema xmlns=\"http://www.w3.org/2001/XMLSchema\"").Replace("<s:", "<").Replace("</s:", "</");
        using (var peer = new HttpPeer((req, body) => req.HttpMethod == "GET" ? wsdl :
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
            "<GetSWResponse xmlns=\"http://tempuri.org/\"><GetSWResult><string>OS_1.2</string></GetSWResult></GetSWResponse></soap:Body></soap:Envelope>"))
        {
            var soap = new InvokeService();
            Assert.True(soap.Initial(peer.Url + "WS_GetSW.asmx"));
            string[] result = null;
            Assert.True(soap.Invoke("GetSW", new[] { "CP60A1234567", "14" }, ref result));
            Assert.Equal(new[] { "OS_1.2" }, result);
            Assert.Contains("<strPN>CP60A1234567</strPN>", peer.Requests[1]);
        }
    }

    [Fact]
    public void DatabaseRequestsGoToTheWebService()
    {
        // The lambda captures rows, so reassigning it below changes what the peer answers to the
        // requests that follow.
        string rows = "1";
        using (var peer = new HttpPeer((req, body) => rows))
        {
            var http = new HttpService { URL = peer.Url + "CDS/Service.jsp" };
            Assert.True(new AddJobRecordRequest(http).Do("A001", 14, 2, true, "1.0", "E7"));
            // true goes out as 1, unset arguments as the word empty, and the timestamp as a
            // function call whose parentheses are URL-encoded as %28 and %29.
            Assert.Equal("/CDS/Service.jsp?Command=16&Arg1=A001&Arg2=14&Arg3=2&Arg4=1&Arg5=1.0&Arg6=E7&Arg7=empty&Arg8=CURRENT_TIMESTAMP%28%29",
                peer.Requests.Last().Split('\n')[0]);

            var sys = new CDS_SYSINFO();
            var cpu = new CDS_CUPINFO();
            var other = new CDS_OTHERINFO();
            // The three structures are filled by API calls on the test device and then passed to
            // the registration request.
            Assert.True(API.GetSysInfo(ref sys) && API.GetCPUInfo(ref cpu) && API.GetOtherInfo(ref other));
            Assert.True(new RegisterDeviceRequest(http).Do(sys, "CP60", "PN1", "00", cpu, other));
            // The request is unescaped before matching, so the space in the CPU name compares as
            // plain text.
            string register = System.Uri.UnescapeDataString(peer.Requests.Last());
            Assert.Contains("Command=13&Arg1=PN1&Arg2=empty&Arg3=CP60", register);
            // Arg13 to Arg15 carry the CPU name and two numbers taken from the structures filled
            // above.
            Assert.Contains("&Arg13=ARM Cortex-A8 800MHz&Arg14=524288&Arg15=256&Arg16=CP60", register);

            // no row affected / no row found is a failure, a row is a success
            rows = "0";
            Assert.False(new UpdateJobRecordStatusRequest(http).Do(3, "A001", 14));
            Assert.False(new UpdateJobRecordResultRequest(http).Do(3, true, 0, "ok", "A001", 14));
            rows = "";
            // An empty answer counts as no row found.
            Assert.False(new CheckJobRecordRequest(http).Do("A001", 14, 3));
            rows = "A001,14,3\r\n";
            // A non-empty row answer passes; the request line shows Command 26 with the three
            // arguments in order.
            Assert.True(new CheckJobRecordRequest(http).Do("A001", 14, 3));
            Assert.StartsWith("/CDS/Service.jsp?Command=26&Arg1=A001&Arg2=14&Arg3=3", peer.Requests.Last());
        }
        // a service that cannot be reached
        Assert.False(new AddJobRecordRequest(new HttpService { URL = "http://127.0.0.1:" + Loopback.FreePort() + "/", Timeout = 1000 }).Do("A001", 14, 2, true, "1.0", "E7"));
    }
}
