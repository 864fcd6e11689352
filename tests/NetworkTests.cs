/*
 * Checks how the client reacts to server events through StartTests.BootAndConnect, which returns a
 * connected test server driven by text commands such as send, wait and quit. The assembly
 * attribute turns off parallel runs for every test class, because the tests share process-wide
 * singletons such as NetWorkHelper, CEventManager and the settings. Each test undoes its
 * registrations and quits the server in finally.
 */
using System;
using System.IO;
using Shark;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class NetworkTests
{
    [Fact]
    public void PongFiresUpdatePingWithThePingTime()
    {
        var server = StartTests.BootAndConnect(new StringWriter());
        long ping = -1;
        Action<long> onPing = p => ping = p;
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePing, onPing);
        try
        {
            var sent = ServerTimeHelper.CurLocalTime - 40;
            // The ping time is 40 ms before now and the pong time 1000000 after it. The test
            // expects a ping between 40 and 2000, and a server-to-local offset between 998000 and
            // 1000000.
            server.Execute("send Msg_Pong {\"send_ping_time\":" + sent + ",\"send_pong_time\":" + (sent + 1000000) + "}");
            StartTests.RunUntil(() => ping >= 0);
            Assert.InRange(ping, 40, 2000);
            Assert.InRange(ServerTimeHelper.CurServerTime - ServerTimeHelper.CurLocalTime, 1000000 - 2000, 1000000);
        }
        finally
        {
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePing, onPing);
            server.Execute("quit");
        }
    }

    [Fact]
    public void KickMeRunsTheDisconnectCallbackAndCloses()
    {
        var output = new StringWriter();
        var server = StartTests.BootAndConnect(output);
        var previous = NetWorkHelper.Instance.m_ActOnDisConnect;
        int reason = -1;
        // The wrapper records the reason and still calls the earlier callback, and finally puts
        // that callback back.
        NetWorkHelper.Instance.m_ActOnDisConnect = r => { reason = r; previous(r); };
        try
        {
            server.Execute("send GC_KickMe_Ret {\"reason\":7}");
            StartTests.RunUntil(() => reason >= 0);
            Assert.Equal(7, reason);
            Assert.False(NetWorkHelper.Instance.IsConnected);
            StartTests.RunUntil(() => output.ToString().Contains("disconnected"));
        }
        finally
        {
            NetWorkHelper.Instance.m_ActOnDisConnect = previous;
            server.Execute("quit");
        }
    }

    [Fact]
    public void ServerClosingTheConnectionClosesIt()
    {
        StartTests.BootAndConnect(new StringWriter()).Execute("quit");
        StartTests.RunUntil(() => !NetWorkHelper.Instance.IsConnected, 5);
        Assert.Contains("SendMessage CG_XingYuData_Ask: not connected", StartTests.WithLog(() => NetWorkHelper.Instance.SendMessage(new CG_XingYuData_Ask())));
    }
}
