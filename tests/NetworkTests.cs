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

    [Fact]
    public void SentMessagePrintsAtTheServerStandIn()
    {
        var output = new StringWriter();
        var server = Connect(output);
        NetworkSystem.Instance.SendMessage(new CG_SiXiangEquipEnable_Req { Index = 2 });
        server.Execute("wait CG_SiXiangEquipEnable_Req");
        Assert.Contains("recv CG_SiXiangEquipEnable_Req {\"Index\":2}", output.ToString());
        server.Execute("quit");
    }

    [Fact]
    public void NestedListsSurviveARoundTrip()
    {
        var msg = new GC_SiXiangEquipInfo_Res { Enabled = 1, RidingEquip = new SiXiangEquipList() };
        msg.RidingEquip.Equips.Add(new WELTATROEquipItem { ItemGuid = 99, ItemId = 5 });
        for (int i = 0; i < 2; i++)
        {
            var list = new SiXiangEquipList();
            list.Equips.Add(new WELTATROEquipItem { ItemGuid = 1000 + i, ItemId = 10 + i });
            list.Equips.Add(new WELTATROEquipItem { ItemGuid = 2000 + i, ItemId = 20 + i });
            msg.EquipList.Add(list);
        }
        var stream = new MemoryStream();
        NetworkSystem.WritePacket(stream, msg);
        stream.Position = 0;
        var back = Assert.IsType<GC_SiXiangEquipInfo_Res>(NetworkSystem.ReadPacket(stream));
        Assert.Equal(1, back.Enabled);
        Assert.True(back.EnabledSpecified);
        Assert.Equal(99, back.RidingEquip.Equips[0].ItemGuid);
        Assert.Equal(2, back.EquipList.Count);
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal(new long[] { 1000 + i, 2000 + i }, back.EquipList[i].Equips.ConvertAll(e => e.ItemGuid));
            Assert.Equal(new[] { 10 + i, 20 + i }, back.EquipList[i].Equips.ConvertAll(e => e.ItemId));
        }
    }
}
