/*
 * Checks the info service end to end on 127.0.0.1. A server loaded from a generated settings file
 * must be found by a client and must answer a query for several items. A reader given a missing
 * file must fall back to entries on this host. A proxy must write its own address into a missing
 * setting file and then be found like a server. Every test calls Loopback.Use first so the host
 * address and the server search point at this machine.
 */
using System.IO;
using ShareLib.Info;
using ShareLib.Proxy;
using Xunit;

public class InfoTests
{
    [Fact]
    public void InfoServerAnswersTheInfoClient()
    {
        Loopback.Use();
        var server = new InfoServer();
        // The URL passed here comes back unchanged as the web service item in the response checked
        // below.
        Assert.True(server.ReadInfo(Loopback.SettingsFile("http://127.0.0.1:8080/CDS/Service.jsp")));
        Assert.True(server.Start());
        var client = new InfoClient();
        try
        {
            Assert.True(client.Start());
            Assert.True(client.FindServer());
            Assert.Equal("127.0.0.1:3333", client.RemoteEndPoint.ToString());
            string response = "";
            Assert.True(client.WaitResponse(string.Format("{0};{1},{2}", InfoItem.GET_FILE_FTP, InfoItem.GET_CDS_WS, InfoItem.GET_CDS_DB), 2000, ref response));
            Assert.Equal("127.0.0.1,2121,fs,fspw;http://127.0.0.1:8080/CDS/Service.jsp;127.0.0.1,3306,db,dbpw,CDS;", response);
        }
        finally { client.Stop(); server.Stop(); }
    }

    [Fact]
    public void InfoReaderDefaultsPointAtThisHost()
    {
        Loopback.Use();
        var reader = new InfoReader();
        // The file does not exist, yet Load still succeeds and fills in defaults on the host
        // address set by Loopback.Use.
        Assert.True(reader.Load(Path.Combine(Path.GetTempPath(), "no-such-settings.xml")));
        Assert.Equal("http://127.0.0.1:8080/CDS/Service.jsp", reader.GetCDSServiceInfo());
        Assert.Equal(new[] { "127.0.0.1,21,MIRROR,FTP_PASSWORD_PLACEHOLDER" }, reader.GetMirrorServerInfo());
        Assert.Equal("127.0.0.1:83", reader.GetWebSocketInfo());
        // a file that is not XML is refused
        string bad = Path.GetTempFileName();
        File.WriteAllText(bad, "not xml");
        Assert.False(reader.Load(bad));
    }

    [Fact]
    public void ProxyServerPointsDevicesAtItsServer()
    {
        Loopback.Use();
        // A fresh GUID name guarantees the setting file is missing, so the proxy has to create it.
        string setting = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".txt");
        var proxy = new ProxyServer();
        proxy.SettingFile = setting;
        Assert.True(proxy.Start());
        var client = new InfoClient();
        try
        {
            // a missing setting file is written with this host
            Assert.Equal("127.0.0.1:3333", File.ReadAllText(setting));
            Assert.True(client.Start());
            Assert.True(client.FindServer());
            Assert.Equal("127.0.0.1:3333", client.RemoteEndPoint.ToString());
        }
        finally { client.Stop(); proxy.Stop(); }
    }
}
