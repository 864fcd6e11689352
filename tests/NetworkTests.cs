using System;
using System.IO;
using System.Threading;
using Shark;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class NetworkTests
{
    // the client connected to the server stand-in, which writes to output
    internal static GameServer.Server Connect(StringWriter output)
    {
        var server = new GameServer.Server(0, output);
        NetworkSystem.Instance.ConnectServer("127.0.0.1", server.Port);
        Until(() => NetWorkHelper.Instance.IsConnected && output.ToString().Contains("connected"));
        return server;
    }

    internal static void Until(Func<bool> done)
    {
        var end = DateTime.Now.AddSeconds(5);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            NetworkSystem.Instance.Update();
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void PongFiresUpdatePingWithThePingTime()
    {
        var server = Connect(new StringWriter());
        long ping = -1;
        Action<long> onPing = p => ping = p;
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePing, onPing);
        try
        {
            var sent = ServerTimeHelper.CurLocalTime - 40;
            server.Execute("send Msg_Pong {\"send_ping_time\":" + sent + ",\"send_pong_time\":" + (sent + 1000000) + "}");
            Until(() => ping >= 0);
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
        var server = Connect(output);
        var previous = NetWorkHelper.Instance.m_ActOnDisConnect;
        int reason = -1;
        NetWorkHelper.Instance.m_ActOnDisConnect = r => { reason = r; previous(r); };
        try
        {
            server.Execute("send GC_KickMe_Ret {\"reason\":7}");
            Until(() => reason >= 0);
            Assert.Equal(7, reason);
            Assert.False(NetWorkHelper.Instance.IsConnected);
            Until(() => output.ToString().Contains("disconnected"));
        }
        finally
        {
            NetWorkHelper.Instance.m_ActOnDisConnect = previous;
            server.Execute("quit");
        }
    }
}
