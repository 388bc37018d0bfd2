// Test peers on 127.0.0.1: the CDS settings file, an HTTP peer (web service, SOAP) and a small FTP
// server, plus a WebSocket control client.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using ShareLib;
using ShareLib.Info;

/// <summary>
/// Helpers that every test uses to keep servers, clients and settings on the loopback address.
/// </summary>
static class Loopback
{
    /// The settings that point ShareLib at this machine: the host's address and the server search.
    public static void Use()
    {
        // Use must run before a server or client starts, so that both the host address and the
        // broadcast search stay on 127.0.0.1.
        Utilities.HostIP = "127.0.0.1";
        InfoClient.SearchAddress = IPAddress.Loopback;
    }

    public static int FreePort()
    {
        // Binding port 0 lets the operating system pick an unused port. The number is read from
        // the bound endpoint, and the listener is then released so a peer can bind that port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// A server settings file (InfoReader) with every server on 127.0.0.1.
    public static string SettingsFile(string webServiceUrl)
    {
        // A GUID in the name gives each call its own file, so tests do not read each other's
        // settings.
        string path = Path.Combine(Path.GetTempPath(), "sharelib-" + Guid.NewGuid().ToString("N") + ".xml");
        // There is one DB entry, three FTP entries on ports 2121, 2122 and 2123, the given web
        // service URL and a WebSocket on port 83. InfoTests expects the FILE and CDS entries in
        // the server's answer.
        File.WriteAllText(path, "<CONFIG><DB_GROUP><INFO><UNIQUE>CDS</UNIQUE><HOST>127.0.0.1</HOST><PORT>3306</PORT>" +
            "<USER_ID>db</USER_ID><USER_PW>dbpw</USER_PW><DB_NAME>CDS</DB_NAME></INFO></DB_GROUP><FTP_GROUP>" +
            "<INFO><UNIQUE>FILE</UNIQUE><HOST>127.0.0.1</HOST><PORT>2121</PORT><USER_ID>fs</USER_ID><USER_PW>fspw</USER_PW></INFO>" +
            "<INFO><UNIQUE>MIRROR</UNIQUE><HOST>127.0.0.1</HOST><PORT>2122</PORT><USER_ID>mirror</USER_ID><USER_PW>mpw</USER_PW></INFO>" +
            "<INFO><UNIQUE>CFG</UNIQUE><HOST>127.0.0.1</HOST><PORT>2123</PORT><USER_ID>cfg</USER_ID><USER_PW>cpw</USER_PW></INFO>" +
            "</FTP_GROUP><WEBSERVICE_GROUP><INFO><UNIQUE>WS_CDS</UNIQUE><URL>" + webServiceUrl + "</URL></INFO></WEBSERVICE_GROUP>" +
            "<WEBSOCKET_GROUP><INFO><UNIQUE>WEBSOCKET</UNIQUE><HOST>127.0.0.1</HOST><PORT>83</PORT></INFO></WEBSOCKET_GROUP></CONFIG>");
        return path;
    }
}

/// An HTTP peer on 127.0.0.1: answers each request with what the handler returns, keeps the requests.
class HttpPeer : IDisposable
{
    readonly HttpListener m_Listener = new HttpListener();
    public readonly string Url;
    /// <summary>
    /// Each entry is the path and query, a newline, then the body. The list is locked because the
    /// listener thread adds to it while a test may read it.
    /// </summary>
    public readonly List<string> Requests = new List<string>();

    /// <summary>
    /// The handler gets the request and its already-read body, and returns the text sent back as
    /// UTF-8 XML.
    /// </summary>
    public HttpPeer(Func<HttpListenerRequest, string, string> handler)
    {
        // HttpListener prefixes must end in "/", so the URL keeps its trailing slash and a test
        // can append a path to it.
        Url = string.Format("http://127.0.0.1:{0}/", Loopback.FreePort());
        m_Listener.Prefixes.Add(Url);
        m_Listener.Start();
        new Thread(() =>
        {
            // GetContext throws once Dispose closes the listener, and the catch then ends the
            // thread.
            while (m_Listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_Listener.GetContext(); } catch { return; }
                // The body is read before the handler runs, so the handler and Requests both see
                // it.
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                lock (Requests) Requests.Add(ctx.Request.Url.PathAndQuery + "\n" + body);
                byte[] answer = Encoding.UTF8.GetBytes(handler(ctx.Request, body));
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                // The length is set before writing so the client knows where the response ends.
                ctx.Response.ContentLength64 = answer.Length;
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }

    public void Dispose() { m_Listener.Close(); }
}

/// A small FTP server on 127.0.0.1 over a folder (passive mode, one client at a time).
class FtpPeer : IDisposable
{
    /// <summary>
    /// Port 0 lets the system choose, and Port reads back the number actually bound.
    /// </summary>
    readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
    readonly string m_Root, m_User, m_Password;
    public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

    public FtpPeer(string root, string user, string password)
    {
        m_Root = root; m_User = user; m_Password = password;
        m_Listener.Start();
        // Clients are served one after another on this thread. The loop ends when Dispose stops
        // the listener and AcceptTcpClient throws.
        new Thread(() => { try { while (true) Serve(m_Listener.AcceptTcpClient()); } catch { } }) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Leading slashes are trimmed so Path.Combine does not treat the argument as rooted. For
    /// example, "/in/a.txt" maps to root/in/a.txt.
    /// </summary>
    string Local(string path) { return Path.Combine(m_Root, path.TrimStart('/')); }

    void Serve(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.UTF8);
            // Each FTP reply line is terminated with CRLF.
            Action<string> reply = s => { byte[] b = Encoding.UTF8.GetBytes(s + "\r\n"); stream.Write(b, 0, b.Length); };
            TcpListener pasv = null;
            string user = null, renameFrom = null;
            bool loggedIn = false;
            reply("220 ready");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int sp = line.IndexOf(' ');
                // The command is the text before the first space, upper-cased. The argument is the
                // rest with its case kept. For example, "retr /x.txt" gives RETR and "/x.txt",
                // while a line with no space gives an empty argument.
                string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToUpperInvariant(), arg = sp < 0 ? "" : line.Substring(sp + 1);
                // The path is computed for every command; an empty argument maps to the root
                // folder.
                string path = Local(arg);
                if (cmd == "USER") { user = arg; reply("331 password"); continue; }
                // Login succeeds only when both the earlier USER name and this password match.
                if (cmd == "PASS") { loggedIn = user == m_User && arg == m_Password; reply(loggedIn ? "230 logged in" : "530 login incorrect"); continue; }
                // Until a successful PASS, every other command gets 530.
                if (!loggedIn) { reply("530 not logged in"); continue; }
                switch (cmd)
                {
                    case "TYPE": reply("200 type set"); break;
                    case "REST": reply("350 restarting at " + arg); break;
                    case "PASV":
                        pasv = new TcpListener(IPAddress.Loopback, 0); pasv.Start();
                        int p = ((IPEndPoint)pasv.LocalEndpoint).Port;
                        // The port goes out as high and low bytes. For example, 50000 is sent as
                        // 195,80, since 195 * 256 + 80 = 50000.
                        reply(string.Format("227 Entering Passive Mode (127,0,0,1,{0},{1})", p >> 8, p & 255));
                        break;
                    // These commands use the listener from the last PASV, which is stopped after
                    // the transfer, so each transfer needs its own PASV.
                    case "NLST": case "LIST": case "RETR": case "STOR":
                        // A missing file is refused before the 150 reply, so no data connection is
                        // accepted for it.
                        if (cmd == "RETR" && !File.Exists(path)) { reply("550 no such file"); break; }
                        reply("150 opening data connection");
                        using (var data = pasv.AcceptTcpClient())
                        {
                            var ds = data.GetStream();
                            // STOR copies until the client closes the data connection.
                            if (cmd == "STOR") using (var f = File.Create(path)) ds.CopyTo(f);
                            else
                            {
                                // LIST and NLST list the folder named by the argument; LIST adds
                                // the long-format details.
                                byte[] content = cmd == "RETR" ? File.ReadAllBytes(path) : Encoding.UTF8.GetBytes(Listing(path, cmd == "LIST"));
                                ds.Write(content, 0, content.Length);
                            }
                        }
                        pasv.Stop();
                        // The 226 reply is sent only after the data connection is closed and the
                        // passive listener stopped.
                        reply("226 transfer complete");
                        break;
                    case "SIZE": if (File.Exists(path)) reply("213 " + new FileInfo(path).Length); else reply("550 no such file"); break;
                    // The source is remembered even when it is missing; RNTO then moves it as a
                    // file if it is one, otherwise as a folder.
                    case "RNFR": renameFrom = path; reply(File.Exists(path) || Directory.Exists(path) ? "350 ready for RNTO" : "550 no such file"); break;
                    case "RNTO": if (File.Exists(renameFrom)) File.Move(renameFrom, path); else Directory.Move(renameFrom, path); reply("250 renamed"); break;
                    case "MKD": Directory.CreateDirectory(path); reply("257 \"" + arg + "\" created"); break;
                    case "RMD": Directory.Delete(path); reply("250 removed"); break;
                    case "DELE": File.Delete(path); reply("250 deleted"); break;
                    // Returning leaves the using block, which closes the control connection.
                    case "QUIT": reply("221 bye"); return;
                    default: reply("502 not implemented"); break;
                }
            }
        }
    }

    /// <summary>
    /// Folders are listed first, then files, one name per CRLF line. In detailed mode each line
    /// gets a Unix-style prefix with a fixed date and, for files, the byte size.
    /// </summary>
    static string Listing(string dir, bool details)
    {
        var sb = new StringBuilder();
        foreach (string d in Directory.GetDirectories(dir))
            sb.Append(details ? "drwxr-xr-x 1 ftp ftp 0 Jan 01 00:00 " : "").Append(Path.GetFileName(d)).Append("\r\n");
        foreach (string f in Directory.GetFiles(dir))
            sb.Append(details ? "-rw-r--r-- 1 ftp ftp " + new FileInfo(f).Length + " Jan 01 00:00 " : "").Append(Path.GetFileName(f)).Append("\r\n");
        return sb.ToString();
    }

    /// <summary>
    /// Stopping the listener ends the accept loop started in the constructor.
    /// </summary>
    public void Dispose() { m_Listener.Stop(); }
}

/// A control client of the control server (WebSocket on 127.0.0.1:83).
class ControlClient : IDisposable
{
    readonly ClientWebSocket m_Socket = new ClientWebSocket();

    public ControlClient()
    {
        // The connect waits up to 5 seconds; the result of Wait is not checked here.
        m_Socket.ConnectAsync(new Uri("ws://127.0.0.1:83/"), CancellationToken.None).Wait(5000);
    }

    public void Send(string text)
    {
        m_Socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None).Wait(5000);
    }

    /// The next message whose text starts with prefix, within the time.
    public string WaitFor(string prefix, int ms)
    {
        // All receives share one deadline, and each receive is cancelled at the time still left.
        // Messages that do not match are skipped. A cancelled or failed receive surfaces from
        // Result as an AggregateException, which ends the wait with null.
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        var buf = new byte[4096];
        while (DateTime.Now < end)
        {
            var cts = new CancellationTokenSource(end - DateTime.Now);
            try
            {
                var r = m_Socket.ReceiveAsync(new ArraySegment<byte>(buf), cts.Token).Result;
                // Each receive fills at most 4096 bytes, so a longer message arrives in parts and
                // each part is tested against the prefix on its own.
                string text = Encoding.UTF8.GetString(buf, 0, r.Count);
                if (text.StartsWith(prefix)) return text;
            }
            catch (AggregateException) { break; }
        }
        return null;
    }

    /// A normal close (code 1000).
    public void Close()
    {
        // Only the close frame is sent; the peer's reply to it is not awaited.
        m_Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).Wait(5000);
    }

    public void Dispose() { m_Socket.Abort(); m_Socket.Dispose(); }
}
