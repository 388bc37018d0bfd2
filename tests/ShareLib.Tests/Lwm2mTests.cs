using System.Linq;
using System.Threading;
using ShareLib.CDSDefine;
using ShareLib.DeviceClient;
using ShareLib.Info;
using ShareLib.Talvavel.InfoProvider;
using Xunit;

public class Lwm2mTests
{
    [Fact]
    public void RegistersServesTheDeviceObjectAndDeregisters()
    {
        Loopback.Use();
        var info = new InfoServer();
        Assert.True(info.ReadInfo(Loopback.SettingsFile("http://127.0.0.1:" + Loopback.FreePort() + "/")));
        Assert.True(info.Start());
        try
        {
            using (var peer = new Lwm2mPeer())
            {
                // the device finds the server (InfoServer on 3333) and registers at its host's port 5683
                var provider = new InfoProvider_CP55();
                Assert.True(provider.Open());
                var client = new LWM2MClient();
                client.SetInfoProvider(provider);
                var registered = new ManualResetEvent(false);
                client.SetRegisterSuccessHandler(() => registered.Set());
                client.UpdateProgress(SubJob.Download, Station.SW_DOWNLOAD, 3, 10);
                Assert.True(client.Register());
                CoapMsg register = peer.WaitFor(m => m.Code == Lwm2mPeer.POST, 3000);
                Assert.Equal("rd", register.Path);
                Assert.Equal(new[] { "ep=CP60A1234567", "lt=85671", "lwm2m=1.0", "b=SQ" }, register.Strings(15));
                Assert.True(registered.WaitOne(3000));

                // the server sets the notification period (pmin, s) and observes /3/0/0
                Assert.Equal(68, peer.Request(Lwm2mPeer.PUT, "3/0/0", "pmin=1").Code);
                CoapMsg first = peer.Request(Lwm2mPeer.GET, "3/0/0", observe: 0);
                Assert.Equal(69, first.Code);
                Assert.True(first.Uint(6).HasValue);
                // the payload is a TLV, and says so (Content-Format 11542, LWM2M TLV)
                Assert.Equal(11542, first.Uint(12));
                CoapMsg n1 = peer.WaitFor(m => m.Token.SequenceEqual(first.Token) && m.Type == Lwm2mPeer.CON, 3000);
                CoapMsg n2 = peer.WaitFor(m => m.Token.SequenceEqual(first.Token) && m.Type == Lwm2mPeer.CON, 3000);
                Assert.True(n2.Uint(6) > n1.Uint(6));
                Assert.InRange((n2.Time - n1.Time).TotalMilliseconds, 700, 2000);
                // the device status, a tab, then the job progress
                Assert.Contains("21|CP60A1234567;0;1=" + Device.Ctl("get", "OsVer") + ";2=Windows CE;", n2.Text);
                Assert.Contains("\t21|CP60A1234567;15;15=1,3,10", n2.Text);

                // a GET of the instance /3/0: a TLV holding resource 0 with the same data
                CoapMsg instance = peer.Request(Lwm2mPeer.GET, "3/0");
                Assert.Equal(69, instance.Code);
                Assert.Equal(0, instance.Payload[1]);
                Assert.Equal(11542, instance.Uint(12));
                Assert.Contains("\t21|CP60A1234567;15;15=1,3,10", instance.Text);
                // a GET of the object /3 (its parent is the server's root): a TLV of object 3 with the same data
                CoapMsg obj = peer.Request(Lwm2mPeer.GET, "3");
                Assert.Equal(69, obj.Code);
                Assert.Equal(3, obj.Payload[1]);
                Assert.Contains("\t21|CP60A1234567;15;15=1,3,10", obj.Text);

                // a notification the server rejects ends the observation
                peer.RejectNotifications = true;
                Assert.NotNull(peer.WaitFor(m => m.Token.SequenceEqual(first.Token), 3000));
                Thread.Sleep(300);
                peer.WaitFor(m => m.Token.SequenceEqual(first.Token), 0);
                Assert.Null(peer.WaitFor(m => m.Token.SequenceEqual(first.Token), 2500));

                // deregistration deletes the location the server gave
                Assert.True(client.DeRegister());
                CoapMsg delete = peer.WaitFor(m => m.Code == Lwm2mPeer.DELETE, 3000);
                Assert.Equal("rd/5a3f", delete.Path);
            }
        }
        finally { info.Stop(); }
    }

    [Fact]
    public void ARegistrationTheServerRefusesIsNoSuccess()
    {
        Loopback.Use();
        var info = new InfoServer();
        Assert.True(info.ReadInfo(Loopback.SettingsFile("http://127.0.0.1:" + Loopback.FreePort() + "/")));
        Assert.True(info.Start());
        try
        {
            // the server answers the registration with 4.03 Forbidden
            using (var peer = new Lwm2mPeer { RegisterCode = 131 })
            {
                var provider = new InfoProvider_CP55();
                Assert.True(provider.Open());
                var client = new LWM2MClient();
                client.SetInfoProvider(provider);
                var registered = new ManualResetEvent(false);
                client.SetRegisterSuccessHandler(() => registered.Set());
                Assert.True(client.Register());
                Assert.NotNull(peer.WaitFor(m => m.Code == Lwm2mPeer.POST, 3000));
                Assert.False(registered.WaitOne(1000));
            }
        }
        finally { info.Stop(); }
    }

    [Fact]
    public void AnObservationStartedBeforeThePeriodIsSetNotifiesAtThatPeriod()
    {
        Loopback.Use();
        var info = new InfoServer();
        Assert.True(info.ReadInfo(Loopback.SettingsFile("http://127.0.0.1:" + Loopback.FreePort() + "/")));
        Assert.True(info.Start());
        try
        {
            using (var peer = new Lwm2mPeer())
            {
                var provider = new InfoProvider_CP55();
                Assert.True(provider.Open());
                var client = new LWM2MClient();
                client.SetInfoProvider(provider);
                Assert.True(client.Register());
                Assert.NotNull(peer.WaitFor(m => m.Code == Lwm2mPeer.POST, 3000));
                // the server observes /3/0/0 first, then sets the notification period (pmin, s)
                CoapMsg first = peer.Request(Lwm2mPeer.GET, "3/0/0", observe: 0);
                Assert.Equal(69, first.Code);
                Assert.Equal(68, peer.Request(Lwm2mPeer.PUT, "3/0/0", "pmin=1").Code);
                CoapMsg n1 = peer.WaitFor(m => m.Token.SequenceEqual(first.Token) && m.Type == Lwm2mPeer.CON, 3000);
                CoapMsg n2 = peer.WaitFor(m => m.Token.SequenceEqual(first.Token) && m.Type == Lwm2mPeer.CON, 3000);
                Assert.NotNull(n2);
                Assert.InRange((n2.Time - n1.Time).TotalMilliseconds, 700, 2000);
                // cancelling stops the notifications
                Assert.Equal(68, peer.Request(Lwm2mPeer.PUT, "3/0/0", "cancel").Code);
            }
        }
        finally { info.Stop(); }
    }
}
