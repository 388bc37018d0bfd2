/*
 * Tests the control side of ShareLib end to end on loopback. A ControlServer reads settings that
 * point at an HttpPeer web service, a UDFClient device finds it through an InfoProvider_CP55, and
 * ControlClient connections log in and observe the device. Messages are strings of the form
 * action|arguments, and each reply's action here is one higher than its request: 4 is answered by
 * 5, 13 by 14 and 8 by 9. Further tests cover duplicate and closed control logins, registration
 * that waits for a success reply, and the WebSocketServerEP closing or still accepting connections
 * after clients leave or reset.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ShareLib;
using ShareLib.Control;
using ShareLib.DeviceClient;
using ShareLib.Info;
using ShareLib.Net.EP;
using ShareLib.Net.Message;
using ShareLib.Talvavel.InfoProvider;
using Xunit;

public class ControlServerTests
{
    [Fact]
    public void RelaysTheDeviceStatusToItsObserver()
    {
        Loopback.Use();
        Device.Ctl("set", "BatteryLifePercent", "37");
        // The web service answers the Command=27 query with two config paths, one per line, and
        // everything else with 1.
        using (var ws = new HttpPeer((req, body) => req.Url.Query.StartsWith("?Command=27&SN=") ? "/cfg/a.xml\r\n/cfg/b.xml\r\n" : "1"))
        {
            var server = new ControlServer();
            // ReadInfo must succeed before Start. The settings file built from ws.Url is what
            // later reaches the device as WebServiceURL.
            Assert.True(server.ReadInfo(Loopback.SettingsFile(ws.Url)));
            Assert.True(server.Start());
            var device = new UDFClient();
            try
            {
                // the device finds the server and takes its remote information from it
                var provider = new InfoProvider_CP55();
                // Open yields the server's addresses: the web service URL from the settings, the
                // server endpoint on port 3333, and the mirror and CFG information.
                Assert.True(provider.Open());
                Assert.Equal(ws.Url, provider.WebServiceURL);
                Assert.Equal("127.0.0.1:3333", provider.RemoteEndPoint.ToString());
                Assert.Equal("127.0.0.1", provider.MirrorInfo.Host);
                Assert.Equal("cfg", provider.CFGInfo.ID);
                string[] paths = null;
                // GetCfgXMLPath splits the Command=27 answer at its line breaks into the two
                // paths.
                Assert.True(provider.GetCfgXMLPath(ref paths));
                Assert.Equal(new[] { "/cfg/a.xml", "/cfg/b.xml" }, paths);

                var registered = new ManualResetEvent(false);
                device.SetInfoProvider(provider);
                device.SetRegisterSuccessHandler(() => registered.Set());
                // The handler is set before Register. Register returning true is not enough; the
                // handler firing within three seconds is what shows the registration completed.
                Assert.True(device.Register());
                Assert.True(registered.WaitOne(3000));

                using (var control = new ControlClient())
                {
                    // Control client ctl1 logs in with action 4 and must get 5|1.
                    control.Send("4|ctl1");
                    Assert.Equal("5|1", control.WaitFor("5|", 3000));
                    // observe the status (0) and the check progress (17)
                    device.UpdateProgress(ShareLib.CDSDefine.SubJob.Check, ShareLib.CDSDefine.Station.SW_CHECK, 3, 10);
                    // The observe request names the client, the product number, and the keys 0 and
                    // 17, separated by a comma.
                    control.Send("13|ctl1;" + provider.ProductNumber + ";0,17");
                    Assert.Equal("14|1", control.WaitFor("14|", 3000));

                    // the server asks the device to report; the device's status reaches the observer
                    string status = control.WaitFor("22|", 5000);
                    Assert.NotNull(status);
                    // Substring(3) drops the leading 22|; the rest is the serial followed by
                    // key=value fields separated by semicolons.
                    string[] args = status.Substring(3).Split(';');
                    Assert.Equal("CP60A1234567", args[0]);
                    Assert.Contains("1=" + Device.Ctl("get", "OsVer"), args);
                    // 5=37 is the battery percentage set at the top, and key 1 carries the OS
                    // version read from the device.
                    Assert.Contains("5=37", args);
                    Assert.Contains("10=192.168.10.21", args);
                    Assert.Contains("12=StandInAP", args);
                    Assert.Equal("22|CP60A1234567;17=3,3,10", control.WaitFor("22|CP60A1234567;17=", 3000));
                }
            }
            finally
            {
                // Deregistering, stopping the server and resetting the battery value run even if
                // an assert failed, so later tests start clean.
                device.DeRegister();
                server.Stop();
                Device.Ctl("reset", "BatteryLifePercent");
            }
            // The log is read after Stop, from Log.txt next to the ShareLib assembly.
            string log = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(ControlServer).Assembly.Location), "Log.txt"));
            Assert.Contains("ControlServer Device OnLine, ID : CP60A1234567", log);
            // the server told the web service to reload its jobs when it started
            Assert.Contains(ws.Requests, r => r.StartsWith("/?Command=28"));
        }
    }

    [Fact]
    public void ASecondLoginWithTheSameIdSendsTheFirstClientOff()
    {
        Loopback.Use();
        var server = new ControlServer();
        // Nothing listens at the web service address, yet Start must still succeed.
        Assert.True(server.ReadInfo(Loopback.SettingsFile("http://127.0.0.1:" + Loopback.FreePort() + "/")));
        // (a server started and stopped before in this process must have given its ports back)
        Assert.True(server.Start());
        try
        {
            using (var first = new ControlClient())
            using (var second = new ControlClient())
            {
                first.Send("4|ctl1");
                Assert.Equal("5|1", first.WaitFor("5|", 3000));
                second.Send("4|ctl1");
                Assert.Equal("5|1", second.WaitFor("5|", 3000));
                // Both logins succeed; the first client is then sent 27| with no arguments, the
                // message that sends it off.
                Assert.Equal("27|", first.WaitFor("27|", 3000));
            }
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void AControlClientThatClosesIsLoggedOff()
    {
        Loopback.Use();
        var server = new ControlServer();
        Assert.True(server.ReadInfo(Loopback.SettingsFile("http://127.0.0.1:" + Loopback.FreePort() + "/")));
        Assert.True(server.Start());
        string logFile = Path.Combine(Path.GetDirectoryName(typeof(ControlServer).Assembly.Location), "Log.txt");
        try
        {
            using (var first = new ControlClient())
            {
                first.Send("4|ctl1");
                Assert.Equal("5|1", first.WaitFor("5|", 3000));
                // Closing and then waiting half a second gives the server time to notice the
                // closed connection before the same id logs in again.
                first.Close();
                Thread.Sleep(500);
            }
            // The log length is taken as a mark so that only lines written after the first client
            // left are checked.
            long mark = new FileInfo(logFile).Length;
            // the same id logs in again: no duplicate, it is the only control client
            using (var second = new ControlClient())
            {
                second.Send("4|ctl1");
                Assert.Equal("5|1", second.WaitFor("5|", 3000));
            }
            string log = File.ReadAllText(logFile).Substring((int)mark);
            Assert.DoesNotContain("Ctrl Duplicate Login", log);
            Assert.Contains("Ctrl OnLine, ID : ctl1", log);
            Assert.Contains("Total OnLine Ctrl : 1", log);
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void ADeviceIsRegisteredOnlyWhenTheServerAnswersSuccess()
    {
        Loopback.Use();
        var info = new InfoServer();
        // Only an InfoServer runs here, long enough for provider.Open to find the server address;
        // it is stopped before registration.
        Assert.True(info.ReadInfo(Loopback.SettingsFile("http://127.0.0.1:" + Loopback.FreePort() + "/")));
        Assert.True(info.Start());
        var provider = new InfoProvider_CP55();
        try { Assert.True(provider.Open()); } finally { info.Stop(); }
        // the server at the address the device found answers its registration with FAIL (0), then with SUCCESS (1)
        using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 3333)))
        {
            // Binding UDP 3333 on loopback lets the test receive the device's datagrams and answer
            // by hand. The three-second ReceiveTimeout makes Receive throw instead of hanging if
            // nothing arrives.
            server.Client.ReceiveTimeout = 3000;
            var device = new UDFClient();
            device.SetInfoProvider(provider);
            var registered = new ManualResetEvent(false);
            device.SetRegisterSuccessHandler(() => registered.Set());
            Assert.True(device.Register());
            IPEndPoint from = null;
            // Registration is action 8 with the serial. The replies 9|0 and 9|1 are three bytes
            // each, hence the count of 3.
            Assert.Equal("8|CP60A1234567", Encoding.UTF8.GetString(server.Receive(ref from)));
            server.Send(Encoding.UTF8.GetBytes("9|0"), 3, from);
            // After 9|0 the handler must not run within a second, and the device must still accept
            // the later 9|1.
            Assert.False(registered.WaitOne(1000));
            server.Send(Encoding.UTF8.GetBytes("9|1"), 3, from);
            Assert.True(registered.WaitOne(3000));
        }
    }

    /// A client of the control endpoint on 127.0.0.1 that has done the WebSocket handshake.
    static Socket WebSocketClient(int port)
    {
        // The three-second ReceiveTimeout turns a missing reply into a SocketException rather than
        // a hang.
        var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 3000 };
        s.Connect(IPAddress.Loopback, port);
        // The upgrade request uses a fixed key and version 13. Only the 101 status line of the
        // reply is checked, not the accept header.
        s.Send(Encoding.ASCII.GetBytes("GET / HTTP/1.1\r\nHost: 127.0.0.1\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n" +
            "Sec-WebSocket-Key: dGhlIHNhbXBsZSBub25jZQ==\r\nSec-WebSocket-Version: 13\r\n\r\n"));
        var reply = new byte[1024];
        Assert.StartsWith("HTTP/1.1 101", Encoding.ASCII.GetString(reply, 0, s.Receive(reply)));
        return s;
    }

    [Fact]
    public void TheControlEndpointClosesTheConnectionOfAClientThatLeaves()
    {
        var ep = new WebSocketServerEP();
        int port = Loopback.FreePort();
        Assert.True(ep.Start(IPAddress.Loopback, port));
        try
        {
            // one client sends a close frame (masked, no payload), the other closes its side of the connection
            using (Socket framed = WebSocketClient(port), plain = WebSocketClient(port))
            {
                // 0x88 is FIN with opcode 8 (close), 0x80 sets the mask bit with payload length 0,
                // and 1, 2, 3, 4 is the masking key a client frame must carry.
                framed.Send(new byte[] { 0x88, 0x80, 1, 2, 3, 4 });
                plain.Shutdown(SocketShutdown.Send);
                // the server closes each connection (the read ends, it does not time out) and forgets the client
                Assert.Equal(0, framed.Receive(new byte[16]));
                Assert.Equal(0, plain.Receive(new byte[16]));
                // Send addressed by plain's local endpoint returns false for a client the endpoint
                // no longer has.
                Assert.False(ep.Send(new BaseMessage { Action = 5 }, plain.LocalEndPoint));
            }
        }
        finally { ep.Stop(); }
    }

    [Fact]
    public void TheControlEndpointGoesOnAcceptingAfterAClientResetsWhileConnecting()
    {
        var ep = new WebSocketServerEP();
        int port = Loopback.FreePort();
        Assert.True(ep.Start(IPAddress.Loopback, port));
        try
        {
            // Five clients connect and then reset. The handshake helper asserts the 101 reply, so
            // the client after them fails the test if accepting stopped.
            for (int i = 0; i < 5; i++)
            {
                // Linger enabled with a zero timeout makes Close send a TCP reset instead of a
                // normal close.
                var reset = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { LingerState = new LingerOption(true, 0) };
                reset.Connect(IPAddress.Loopback, port);
                reset.Close();
            }
            // a client that connects after them is still served
            using (Socket client = WebSocketClient(port)) { }
        }
        finally { ep.Stop(); }
    }
}
