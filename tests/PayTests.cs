using System;
using System.Collections.Generic;
using System.IO;
using Shark;
using UnityEngine;
using Xunit;

// the game started and connected to the server stand-in; Unity's log and the fired events recorded
public class PayTests : IDisposable
{
    readonly StringWriter m_Output = new StringWriter();
    readonly StringWriter m_Log = new StringWriter();
    readonly TextWriter m_OldOut = Console.Out;
    readonly GameServer.Server m_Server;
    readonly List<string> m_Fired = new List<string>();
    readonly List<Action> m_Unregister = new List<Action>();

    public PayTests()
    {
        m_Server = StartTests.BootAndConnect(m_Output);
        Console.SetOut(m_Log);
    }

    public void Dispose()
    {
        Console.SetOut(m_OldOut);
        m_Unregister.ForEach(u => u());
        typeof(Utils).GetField("nextPayTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
        m_Server.Execute("quit");
    }

    // records "Name" or "Name(arg)" for each firing of these events
    void Listen(params EEventType[] events)
    {
        foreach (var e in events)
        {
            Action plain = () => m_Fired.Add(e.ToString().Substring(6));
            Action<int> withInt = arg => m_Fired.Add(e.ToString().Substring(6) + "(" + arg + ")");
            CEventManager.Instance.RegisterEvent(e, plain);
            CEventManager.Instance.RegisterEvent(e, withInt);
            m_Unregister.Add(() =>
            {
                CEventManager.Instance.UnRegisterEvent(e, plain);
                CEventManager.Instance.UnRegisterEvent(e, withInt);
            });
        }
    }

    // the server stand-in sends the message; frames run until done()
    void Send(string line, Func<bool> done)
    {
        m_Server.Execute("send " + line);
        StartTests.RunUntil(done);
    }

    int Count(string text)
    {
        return m_Log.ToString().Split(text).Length - 1;
    }

    static void Pay(int rmbId, bool useSdk = false)
    {
        Utils.Pay("name", rmbId, 1, 0, "desc", 0, "1", 1, "role", "1", "server", "Vip0", "", 0, "1", useSdk);
    }

    [Fact]
    public void BillingRepliesSetRebateTradeInfoAndDeliveryDots()
    {
        Send("GC_RebateRate {\"RebateRate\":0.5}", () => GameManager.Instance.RebateRate == 0.5f);
        Pay(101);
        Assert.Contains("ChanConnector.Pay(name, 101, 1, 300, desc, 0, 1, 1, role, 1, server, Vip0, com.game.tianyu60, 0, 1)", m_Log.ToString());

        Send("GC_MibeNorGetTradeInfo_Ret {\"ret\":1,\"tradeInfo\":\"refused\"}", () => m_Log.ToString().Contains("ret:1"));
        Send("GC_MibeNorGetTradeInfo_Ret {\"ret\":0,\"tradeInfo\":\"T1\"}", () => m_Log.ToString().Contains("ret:0"));
        Assert.Contains("ChanConnector.SetTradeInfo(T1)", m_Log.ToString());
        Assert.DoesNotContain("SetTradeInfo(refused)", m_Log.ToString());

        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.MibeNorGetTradeInfo, "{\"platformProductId\":\"com.game.tianyu60\",\"price\":\"0.99\",\"currencyCode\":\"USD\"}");
        Send("GC_GetStoreCoin_Ret {\"Type\":9999,\"Product\":101}", () => m_Log.ToString().Contains("GC_GetStoreCoin_Ret  9999"));
        Assert.Contains("CustomizedEvent(SDKDot, 99991, )", m_Log.ToString());
        Assert.Contains("CustomizedEvent(SDKDot, 99992, )", m_Log.ToString());
        Assert.Equal(0, GameManager.gameManager.PlayerDataPool.FirstRechargeTime);
    }

    [Fact]
    public void DeliveryNoticeSetsFirstRechargeAndFiresTheBuyEvents()
    {
        Listen(EEventType.Event_NewFirstRedPoint, EEventType.Event_UpdateRechargeFirstBuyFlag, EEventType.Event_UpdateRMBGift);
        Send("GC_GetStoreCoin_Ret {\"Type\":1,\"Product\":302,\"Amount\":68,\"Currency\":\"TWD\"}", () => m_Fired.Contains("UpdateRMBGift"));
        Assert.Equal(new[] { "NewFirstRedPoint", "UpdateRechargeFirstBuyFlag(302)", "UpdateRMBGift" }, m_Fired);
        Assert.True(GameManager.gameManager.PlayerDataPool.FirstRechargeTime > 0);
        Assert.Contains("CustomizedEvent(TishenDot, 11101, )", m_Log.ToString());

        m_Fired.Clear();
        Send("GC_GetStoreCoin_Ret {\"Type\":1,\"Product\":301,\"Currency\":\"USD\"}", () => m_Fired.Contains("UpdateRMBGift"));
        Assert.Equal(new[] { "UpdateRechargeFirstBuyFlag(301)", "UpdateRMBGift" }, m_Fired);
    }

    [Fact]
    public void ActivityRepliesStoreTheirDataAndFireTheirEvents()
    {
        var data = GameManager.gameManager.PlayerDataPool;
        Listen(EEventType.Event_BlackCard_VipCardUpdate, EEventType.Event_BlackCard_Sync, EEventType.Event_UpdateActivityMenuRedPoint,
            EEventType.Event_BlackCard_GetTaskRewards, EEventType.Event_BlackCard_GetTotalFreeRewards, EEventType.Event_BlackCard_GetTotalPaidRewards,
            EEventType.Event_RecvPrivilegeData, EEventType.Event_UpdateMoYuZhuanHuaLv, EEventType.Event_TakeVipHaoliStageRewards,
            EEventType.Event_TakeVipHaoliTaskRewards, EEventType.Event_UpdateHuiJiPanel, EEventType.Event_UpdateHuiJiRedPoint,
            EEventType.Event_ConPurchaseStateUpdate, EEventType.Event_ChongJiGiftBtnUpdate, EEventType.Event_BiChongBtnUpdate,
            EEventType.Event_UpdateNewRecharge);
        Send("GC_BlackCard_Ret {\"Action\":0,\"Data\":{\"VipCard\":1}}", () => m_Fired.Count == 2);
        Send("GC_BlackCard_Ret {\"Action\":1,\"Param\":3,\"Data\":{\"VipCard\":1}}", () => m_Fired.Count == 3);
        Send("GC_BlackCard_Ret {\"Action\":4,\"Param\":1,\"Data\":{\"VipCard\":2}}", () => m_Fired.Count == 5);
        Send("GC_BlackCard_Ret {\"Action\":4,\"Param\":2,\"Data\":{\"VipCard\":2}}", () => m_Fired.Count == 6);
        Assert.Equal(new[] { "BlackCard_Sync", "UpdateActivityMenuRedPoint", "BlackCard_GetTaskRewards(3)",
            "BlackCard_VipCardUpdate", "BlackCard_GetTotalFreeRewards", "BlackCard_GetTotalPaidRewards" }, m_Fired);
        Assert.Equal(2, data.BlackCardData.VipCard);

        m_Fired.Clear();
        Send("GC_Privilege_Ret {\"PrivilegeList\":[{\"Id\":30,\"Enabled\":true}],\"DailyGift\":1}", () => m_Fired.Count == 2);
        Send("GC_VipHaoli_Ret {\"Action\":1,\"Data\":{\"CurrentStage\":3}}", () => m_Fired.Count == 3);
        Send("GC_VipHaoli_Ret {\"Action\":2,\"Param\":4,\"Data\":{\"CurrentStage\":3}}", () => m_Fired.Count == 4);
        Send("GC_GoldenBadge_Ret {\"DataList\":[{\"Id\":1,\"Level\":2},{\"Id\":2,\"Level\":1}]}", () => m_Fired.Count == 6);
        Send("GC_ContinueBuy_Ret {\"Id\":2005}", () => m_Fired.Count == 7);
        Send("GC_ChongJiGift_Ret {}", () => m_Fired.Count == 9);
        Send("GC_RechargeActivity_Ret {\"DataList\":[{},{}]}", () => m_Fired.Count == 10);
        Assert.Equal(new[] { "RecvPrivilegeData", "UpdateMoYuZhuanHuaLv", "TakeVipHaoliStageRewards(3)", "TakeVipHaoliTaskRewards(4)",
            "UpdateHuiJiPanel", "UpdateHuiJiRedPoint", "ConPurchaseStateUpdate(20)", "ChongJiGiftBtnUpdate", "BiChongBtnUpdate",
            "UpdateNewRecharge" }, m_Fired);
        Assert.True(data.PrivilegeUnitList[0].Enabled);
        Assert.Equal(1, data.TianZunCardDailyGift);
        Assert.Equal(3, data.VipHaoliData.CurrentStage);
        Assert.Equal(new[] { 2, 1 }, data.HuiJiData.ConvertAll(d => d.Level));
        Assert.Equal(2, data.NewRechareDataList.Count);
    }

    // the SDK's native side reports through the engine-layer events
    [Fact]
    public void SdkBillingEventsKeepProductsAskTradeInfoVerifyAndCallBack()
    {
        var gfx = GfxLogicBrige.GfxEventManager;
        gfx.FireEvent(GfxEventType.MibeNorGetTradeInfo, "{\"platformProductId\":\"com.game.tianyu300\",\"price\":\"4.99\",\"currencyCode\":\"USD\",\"currencySymbol\":\"$\"}");
        var info = GameManager.gameManager.PlayerDataPool.ProductInfoData["com.game.tianyu300"];
        Assert.Equal(("4.99", "USD", "$"), (info.realPrice, info.currencyCode, info.currencySymbol));

        gfx.FireEvent(GfxEventType.MibeNorAskPay, "102");
        m_Server.Execute("wait CG_MibeNorGetTradeInfo_Ask");
        Assert.Contains("recv CG_MibeNorGetTradeInfo_Ask {\"rmbId\":102,\"realPrice\":4.99,\"currencyCode\":\"USD\"}", m_Output.ToString());

        gfx.FireEvent(GfxEventType.RequestPaymentVerify, "{\"productId\":\"com.game.tianyu300\",\"orderId\":\"order-7\",\"receipt\":\"r\",\"platformId\":\"3\"}");
        Assert.Contains("payment to verify: product com.game.tianyu300 order order-7 platform 3", m_Log.ToString());
        BillingManager.Instance.VerifyingOrders.Remove("order-7");

        Listen(EEventType.Event_NewFirstRedPoint, EEventType.Event_ShowRechargeRedPoint, EEventType.Event_ShowTianYuRechargeRedPoint);
        gfx.FireEvent(GfxEventType.PayCallBack, "");
        Assert.Empty(m_Fired);
        gfx.FireEvent(GfxEventType.PayCallBack, "102");
        Assert.Equal(new[] { "NewFirstRedPoint", "ShowRechargeRedPoint", "ShowTianYuRechargeRedPoint" }, m_Fired.GetRange(0, 3));
    }

    // Utils.Pay: a cross-server scene refuses, a second pay within 2 s is refused, the rebate scales the SDK price
    [Fact]
    public void PayRefusesInCrossServerScenesAndWithin2Seconds()
    {
        Pay(999);
        Assert.DoesNotContain("ChanConnector.Pay(", m_Log.ToString());
        Pay(102);
        Pay(102);
        Assert.Equal(1, Count("ChanConnector.Pay(name, 102, 1, 3000,"));
        Assert.Contains("Tip: 充值操作过于频繁，请稍后再试", m_Log.ToString());
        Player.Wait(2f);
        Pay(102);
        Assert.Equal(2, Count("ChanConnector.Pay(name, 102"));

        Send("GC_ENTER_SCENE {\"sceneclass\":6,\"sceneinst\":1}", () => LoadingWindow.CurSceneId == 6 && NetworkSystem.Instance.CanProcessMsg);
        Player.Wait(2f);
        Pay(102);
        Assert.Contains("Tip: 跨服场景中无法充值", m_Log.ToString());
        Assert.Equal(2, Count("ChanConnector.Pay(name, 102"));
        Send("GC_ENTER_SCENE {\"sceneclass\":2,\"sceneinst\":1}", () => LoadingWindow.CurSceneId == 2 && NetworkSystem.Instance.CanProcessMsg);
    }
}
