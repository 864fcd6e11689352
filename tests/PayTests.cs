/*
 * Tests the payment and recharge flows: direct Utils.Pay calls, server replies pushed with Send,
 * SDK events fired through GfxEventManager, and recharge screens opened by numeric UI id. Results
 * are read as text: SDK calls appear in Log as "ChanConnector.Pay(...)" lines, client messages
 * appear in Output as "recv ..." lines, and Listen records named events in Fired. The constructor
 * enters scene class 2 before every test. Dispose clears the two-second pay throttle, so a pay
 * made late in one test cannot refuse the first pay of the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Shark;
using UnityEngine;
using Xunit;

// the game started, connected to the server stand-in and in a scene; Unity's log and the fired events recorded
public class PayTests : GameSession
{
    public PayTests()
    {
        StartTests.EnterScene(Server, "\"sceneclass\":2");
    }

    public override void Dispose()
    {
        // nextPayTime is a private static field of Utils, so it is reached through reflection; it
        // is set back to 0 before the base session is disposed.
        typeof(Utils).GetField("nextPayTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
        base.Dispose();
    }

    int Count(string text)
    {
        // Splitting on the text gives one more part than there are matches; for example, two
        // matches give three parts, so the count is 2. Matches do not overlap.
        return Log.ToString().Split(text).Length - 1;
    }

    static void Pay(int rmbId, bool useSdk = false)
    {
        // Only rmbId and useSdk vary. Pay itself fills in the price and the product id seen in the
        // logged call; for example, with rebate 0.5, rmbId 101 logs 300 and com.game.tianyu60
        // where 0 and "" were passed.
        Utils.Pay("name", rmbId, 1, 0, "desc", 0, "1", 1, "role", "1", "server", "Vip0", "", 0, "1", useSdk);
    }

    [Fact]
    public void BillingRepliesSetRebateTradeInfoAndDeliveryDots()
    {
        // Each Send waits until its predicate holds, so the rebate is in place before Pay runs.
        Send("GC_RebateRate {\"RebateRate\":0.5}", () => GameManager.Instance.RebateRate == 0.5f);
        Pay(101);
        Assert.Contains("ChanConnector.Pay(name, 101, 1, 300, desc, 0, 1, 1, role, 1, server, Vip0, com.game.tianyu60, 0, 1)", Log.ToString());

        // A reply with ret 1 must not pass its trade info on; only the ret 0 reply reaches
        // SetTradeInfo, with T1.
        Send("GC_MibeNorGetTradeInfo_Ret {\"ret\":1,\"tradeInfo\":\"refused\"}", () => Log.ToString().Contains("ret:1"));
        Send("GC_MibeNorGetTradeInfo_Ret {\"ret\":0,\"tradeInfo\":\"T1\"}", () => Log.ToString().Contains("ret:0"));
        Assert.Contains("ChanConnector.SetTradeInfo(T1)", Log.ToString());
        Assert.DoesNotContain("SetTradeInfo(refused)", Log.ToString());

        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.MibeNorGetTradeInfo, "{\"platformProductId\":\"com.game.tianyu60\",\"price\":\"0.99\",\"currencyCode\":\"USD\"}");
        // After the price event for com.game.tianyu60, a delivery of Type 9999 for product 101
        // logs the two SDKDot values shown and leaves FirstRechargeTime at 0.
        Send("GC_GetStoreCoin_Ret {\"Type\":9999,\"Product\":101}", () => Log.ToString().Contains("GC_GetStoreCoin_Ret  9999"));
        Assert.Contains("CustomizedEvent(SDKDot, 99991, )", Log.ToString());
        Assert.Contains("CustomizedEvent(SDKDot, 99992, )", Log.ToString());
        Assert.Equal(0, GameManager.gameManager.PlayerDataPool.FirstRechargeTime);
    }

    [Fact]
    public void DeliveryNoticeSetsFirstRechargeAndFiresTheBuyEvents()
    {
        Listen(EEventType.Event_NewFirstRedPoint, EEventType.Event_UpdateRechargeFirstBuyFlag, EEventType.Event_UpdateRMBGift);
        Send("GC_GetStoreCoin_Ret {\"Type\":1,\"Product\":302,\"Amount\":68,\"Currency\":\"TWD\"}", () => Fired.Contains("UpdateRMBGift"));
        // The first Type 1 delivery fires the red-point event before the two buy events and sets
        // FirstRechargeTime.
        Assert.Equal(new[] { "NewFirstRedPoint", "UpdateRechargeFirstBuyFlag(302)", "UpdateRMBGift" }, Fired);
        Assert.True(GameManager.gameManager.PlayerDataPool.FirstRechargeTime > 0);
        Assert.Contains("CustomizedEvent(TishenDot, 11101, )", Log.ToString());

        Fired.Clear();
        Send("GC_GetStoreCoin_Ret {\"Type\":1,\"Product\":301,\"Currency\":\"USD\"}", () => Fired.Contains("UpdateRMBGift"));
        // Once FirstRechargeTime is set, the next delivery fires only the two buy events.
        Assert.Equal(new[] { "UpdateRechargeFirstBuyFlag(301)", "UpdateRMBGift" }, Fired);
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
        // Each wait is on the running total of Fired, so each threshold is the previous one plus
        // what that reply adds: 2 for the sync, 1 for Action 1, 2 for the first Action 4 and 1 for
        // the second.
        Send("GC_BlackCard_Ret {\"Action\":0,\"Data\":{\"VipCard\":1}}", () => Fired.Count == 2);
        Send("GC_BlackCard_Ret {\"Action\":1,\"Param\":3,\"Data\":{\"VipCard\":1}}", () => Fired.Count == 3);
        Send("GC_BlackCard_Ret {\"Action\":4,\"Param\":1,\"Data\":{\"VipCard\":2}}", () => Fired.Count == 5);
        Send("GC_BlackCard_Ret {\"Action\":4,\"Param\":2,\"Data\":{\"VipCard\":2}}", () => Fired.Count == 6);
        // BlackCard_VipCardUpdate appears only with the first reply whose VipCard is 2 after
        // earlier replies carried 1, and the stored card ends at 2.
        Assert.Equal(new[] { "BlackCard_Sync", "UpdateActivityMenuRedPoint", "BlackCard_GetTaskRewards(3)",
            "BlackCard_VipCardUpdate", "BlackCard_GetTotalFreeRewards", "BlackCard_GetTotalPaidRewards" }, Fired);
        Assert.Equal(2, data.BlackCardData.VipCard);

        Fired.Clear();
        // The running totals again give each reply's share: 2, 1, 1, 2, 1, 2, 1. ContinueBuy with
        // Id 2005 is expected to report 20 in its event.
        Send("GC_Privilege_Ret {\"PrivilegeList\":[{\"Id\":30,\"Enabled\":true}],\"DailyGift\":1}", () => Fired.Count == 2);
        Send("GC_VipHaoli_Ret {\"Action\":1,\"Data\":{\"CurrentStage\":3}}", () => Fired.Count == 3);
        Send("GC_VipHaoli_Ret {\"Action\":2,\"Param\":4,\"Data\":{\"CurrentStage\":3}}", () => Fired.Count == 4);
        Send("GC_GoldenBadge_Ret {\"DataList\":[{\"Id\":1,\"Level\":2},{\"Id\":2,\"Level\":1}]}", () => Fired.Count == 6);
        Send("GC_ContinueBuy_Ret {\"Id\":2005}", () => Fired.Count == 7);
        Send("GC_ChongJiGift_Ret {}", () => Fired.Count == 9);
        Send("GC_RechargeActivity_Ret {\"DataList\":[{},{}]}", () => Fired.Count == 10);
        Assert.Equal(new[] { "RecvPrivilegeData", "UpdateMoYuZhuanHuaLv", "TakeVipHaoliStageRewards(3)", "TakeVipHaoliTaskRewards(4)",
            "UpdateHuiJiPanel", "UpdateHuiJiRedPoint", "ConPurchaseStateUpdate(20)", "ChongJiGiftBtnUpdate", "BiChongBtnUpdate",
            "UpdateNewRecharge" }, Fired);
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
        // Product info is kept under the platform product id and holds the price, currency code
        // and symbol from the event.
        var info = GameManager.gameManager.PlayerDataPool.ProductInfoData["com.game.tianyu300"];
        Assert.Equal(("4.99", "USD", "$"), (info.realPrice, info.currencyCode, info.currencySymbol));

        gfx.FireEvent(GfxEventType.MibeNorAskPay, "102");
        Server.Execute("wait CG_MibeNorGetTradeInfo_Ask");
        // The ask for rmbId 102 carries the price stored for com.game.tianyu300, 4.99 USD, which
        // is the product that 102 pays for in the TianYu test.
        Assert.Contains("recv CG_MibeNorGetTradeInfo_Ask {\"rmbId\":102,\"realPrice\":4.99,\"currencyCode\":\"USD\"}", Output.ToString());

        gfx.FireEvent(GfxEventType.RequestPaymentVerify, "{\"productId\":\"com.game.tianyu300\",\"orderId\":\"order-7\",\"receipt\":\"r\",\"platformId\":\"3\"}");
        Assert.Contains("payment to verify: product com.game.tianyu300 order order-7 platform 3", Log.ToString());

        Listen(EEventType.Event_NewFirstRedPoint, EEventType.Event_ShowRechargeRedPoint, EEventType.Event_ShowTianYuRechargeRedPoint);
        gfx.FireEvent(GfxEventType.PayCallBack, "");
        Assert.Empty(Fired);
        // An empty payload fires nothing. With "102", the first three events must be these three,
        // in this order; later events are not checked.
        gfx.FireEvent(GfxEventType.PayCallBack, "102");
        Assert.Equal(new[] { "NewFirstRedPoint", "ShowRechargeRedPoint", "ShowTianYuRechargeRedPoint" }, Fired.GetRange(0, 3));
    }

    // Utils.Pay: a cross-server scene refuses, a second pay within 2 s is refused, the rebate scales the SDK price
    [Fact]
    public void PayRefusesInCrossServerScenesAndWithin2Seconds()
    {
        // No SDK call is logged for rmbId 999.
        Pay(999);
        Assert.DoesNotContain("ChanConnector.Pay(", Log.ToString());
        Pay(102);
        // Two calls in a row produce one logged call and the throttle tip. After 2.1 s, beyond the
        // two-second limit, the next call goes through.
        Pay(102);
        Assert.Equal(1, Count("ChanConnector.Pay(name, 102, 1, 3000,"));
        Assert.Contains("Tip: 充值操作过于频繁，请稍后再试", Log.ToString());
        StartTests.RunFor(2.1f);
        Pay(102);
        Assert.Equal(2, Count("ChanConnector.Pay(name, 102"));

        // The wait also requires CanProcessMsg, so Pay runs only once the client handles messages
        // again in scene class 6.
        Send("GC_ENTER_SCENE {\"sceneclass\":6,\"sceneinst\":1}", () => LoadingWindow.CurSceneId == 6 && NetworkSystem.Instance.CanProcessMsg);
        StartTests.RunFor(2.1f);
        Pay(102);
        Assert.Contains("Tip: 跨服场景中无法充值", Log.ToString());
        Assert.Equal(2, Count("ChanConnector.Pay(name, 102"));
        // Returns to scene class 2, where the constructor put the session.
        Send("GC_ENTER_SCENE {\"sceneclass\":2,\"sceneinst\":1}", () => LoadingWindow.CurSceneId == 2 && NetworkSystem.Instance.CanProcessMsg);
    }

    static MissionList Missions
    {
        get { return GameManager.gameManager.MissionManager.Missions; }
    }

    [Fact]
    public void GiftPrivilegeBuysThroughTheSdkAndShowsWhatIsBought()
    {
        // Mission data 3002 is set before UI 3023 opens. The screen is then expected to show Gift2
        // as bought with its button disabled, and to show no BuyAll.
        Missions.SetMissionDataById((EMissionDataId)3002, 1);
        UIManager.ShowUI(3023);
        const string Root = "PopUIRoot/GiftPrivilege/";
        var ui = UIDriver.Dump();
        Assert.Contains(Root + "Gift1/Desc \"强化特权：强化成功率提升\"", ui);
        Assert.Contains(Root + "Gift1/Scroll/Grid/Slot2/Item/Count \"10\"", ui);
        Assert.Contains(Root + "Gift3/Buy/Price \"$14.99\"", ui);
        Assert.Contains(Root + "Gift2/Buy/Price \"已购买\"", ui);
        Assert.DoesNotContain(Root + "BuyAll", ui);
        // For a disabled button, Click returns a message instead of null.
        Assert.Equal(Root + "Gift2/Buy is a disabled button", UIDriver.Click(Root + "Gift2/Buy"));

        Click(Root + "Gift1/Buy");
        // Gift3 is clicked right after Gift1, so the throttle refuses it and only Gift1's call,
        // for com.game.tequan1, is logged.
        Click(Root + "Gift3/Buy");
        Assert.Contains("ChanConnector.Pay(强化特权, 301, 1, 3000, 强化特权, 0, 0, 0, , 0, , Vip0, com.game.tequan1, 1, 1)", Log.ToString());
        Assert.Contains("Tip: 充值操作过于频繁，请稍后再试", Log.ToString());
        Assert.Equal(1, Count("ChanConnector.Pay("));

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRechargeFirstBuyFlag, 304);
        // After the buy flag for 304, three price labels read as bought.
        Assert.Equal(3, UIDriver.Dump().Split("/Buy/Price \"已购买\"").Length - 1);
        UIManager.CloseUI(3023);
    }

    [Fact]
    public void VouchersInTheBagOpenTheVoucherChoice()
    {
        // Puts 50 units of item 12001 into the bag, so that buying Gift2 offers 30 of them.
        GameManager.gameManager.PlayerDataPool.BackPack.GetList().Add(new Games.Item.CItem { ItemId = 12001, ItemCount = 50 });
        UIManager.ShowUI(3023);
        Click("PopUIRoot/GiftPrivilege/Gift2/Buy");
        Assert.Contains("PopUIRoot/TraditionalPayTip/Content \"本次购买可使用30张直升代金券（拥有50张），是否使用？\"", UIDriver.Dump());
        Assert.True(GameManager.gameManager.IsUseVoucher);
        // The Voucher button sends CG_UseVoucher with UsesType 2 and makes no SDK call.
        Click("PopUIRoot/TraditionalPayTip/Voucher");
        Server.Execute("wait CG_UseVoucher");
        Assert.Contains("recv CG_UseVoucher {\"RmbId\":302,\"Amount\":30,\"UsesType\":2}", Output.ToString());
        Assert.DoesNotContain("ChanConnector.Pay(", Log.ToString());

        Click("PopUIRoot/TraditionalPayTip/SDK");
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.TraditionalPayTip));
        // One frame passes before IsUseVoucher is checked as cleared and the SDK call for 302 at
        // 6800 appears in Log.
        Player.Frame();
        Assert.False(GameManager.gameManager.IsUseVoucher);
        Assert.Contains("ChanConnector.Pay(洗练特权, 302, 1, 6800,", Log.ToString());

        // the server took the vouchers: the choice closes and the gift shows bought
        Listen(EEventType.Event_UpdateRechargeFirstBuyFlag);
        // Waits past the throttle so that the second Gift2 click can open the voucher choice
        // again.
        StartTests.RunFor(2.1f);
        Click("PopUIRoot/GiftPrivilege/Gift2/Buy");
        // The server's confirmation fires the buy flag for 302, closes the choice and marks Gift2
        // as bought.
        Send("GC_UseVoucher {\"RmbId\":302,\"Amount\":30,\"UsesType\":2}", () => Fired.Count > 0);
        Assert.Equal(new[] { "UpdateRechargeFirstBuyFlag(302)" }, Fired);
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.TraditionalPayTip));
        Assert.Contains("Gift2/Buy/Price \"已购买\"", UIDriver.Dump());
        Assert.Contains("last_pay_time", Log.ToString());
        UIManager.CloseUI(3023);
    }

    [Fact]
    public void PayTipShowsTheVoucherSumAndItsButtonsClose()
    {
        const string Root = "PopUIRoot/PayTip/";
        PayTip.Buy(302);
        // With nothing set up, the tip shows -1 for the voucher counts and 69 still to pay.
        Assert.Contains(Root + "Content \"拥有代金券-1，本次使用-1，抵扣-1元，还需支付69元\"", UIDriver.Dump());
        Click(Root + "Add");
        // One Add followed by one Minus must leave the Money input at "0".
        Click(Root + "Minus");
        Assert.Equal("0", UIDriver.Find(Root + "Money").GetComponent<UIInput>().value);
        Click(Root + "Confirm");
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.PayTip));
        PayTip.Buy(302);
        Click(Root + "Cancel");
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.PayTip));
        PayTip.Buy(302);
        // A GC_UseVoucher reply with UsesType 1 closes the tip by itself. No SDK call is made and
        // no CG_UseVoucher is sent.
        Send("GC_UseVoucher {\"RmbId\":302,\"Amount\":6,\"Matched\":true,\"UsesType\":1}", () => UIManager.GetUIByUIInfo(UIInfo.PayTip) == null);
        Assert.Contains("### GC_UseVoucher RmbId:302 Amount:6 Matched:True", Log.ToString());
        Assert.DoesNotContain("ChanConnector.Pay(", Log.ToString());
        Assert.DoesNotContain("CG_UseVoucher", Output.ToString());
    }

    [Fact]
    public void TianYuTilesListTheRechargeRowsAndPay()
    {
        UIManager.ShowUI(3021);
        const string Grid = "PopUIRoot/TianYuRecharge/Scroll/Grid/";
        var ui = UIDriver.Dump();
        Assert.Contains(Grid + "1/Money/Num \"60\"", ui);
        Assert.Contains(Grid + "2/Price \"$4.99\"", ui);
        // Only rows 1 and 2 exist in the grid.
        Assert.DoesNotContain(Grid + "3", ui);
        Click(Grid + "2");
        Assert.Contains("sound 22021 Sound/UI/open", Log.ToString());
        // Clicking row 2 plays the UI sound and pays rmbId 102 for com.game.tianyu300.
        Assert.Contains("ChanConnector.Pay(300天羽, 102, 1, 3000, 300天羽, 0, 0, 0, , 0, , Vip0, com.game.tianyu300, 0, 300)", Log.ToString());
        UIManager.CloseUI(3021);
    }

    [Fact]
    public void FlashSaleAsksForItsTagsShowsTheLimitAndBuysFromTheServer()
    {
        Missions.SetMissionDataById(EMissionDataId.EMD_XianShiQiangGouRewardId, 1);
        Missions.SetMissionDataById((EMissionDataId)370, 1);
        // The end time is 65.5 minutes ahead and shows as "1时5分": 65 minutes are 1 hour 5 minutes,
        // and the 30 seconds are dropped.
        GameManager.gameManager.ServerCfg.XianShiQiangGouEndTime = ServerTimeHelper.GetCurDateTime().AddMinutes(65.5);
        UIManager.ShowUI(3022);
        Player.Frame();
        const string Root = "PopUIRoot/XianShiQiangGou/";
        var ui = UIDriver.Dump();
        Assert.Contains(Root + "Tags/Grid/0/Active/Label \"$0.99\"", ui);
        Assert.Contains(Root + "Tags/Grid/1/UnActive/Label \"$4.99\"", ui);
        Assert.Contains(Root + "Money/Price \"6\"", ui);
        Assert.Contains(Root + "Time \"1时5分\"", ui);
        Assert.Contains(Root + "Limit \"剩余次数：2\"", ui);
        Click(Root + "Tags/Grid/1/UnActive");
        Player.Frame();
        StartTests.RunUntil(() => Output.ToString().Contains("recv CG_XianShiQiangGou_Ask {\"Index\":1}"));
        // Opening the screen already asked for index 0; clicking tag 1 asks for index 1.
        Assert.Contains("recv CG_XianShiQiangGou_Ask {\"Index\":0}", Output.ToString());
        ui = UIDriver.Dump();
        Assert.Contains(Root + "Limit \"已售罄，剩余次数：0\"", ui);
        // Index 1 is expected to come back sold out, so the screen shows NoOpen and no CanOpen.
        Assert.Contains(Root + "NoOpen", ui);
        Assert.DoesNotContain(Root + "CanOpen", ui);

        Click(Root + "Tags/Grid/0/UnActive");
        Player.Frame();
        Click(Root + "CanOpen");
        Server.Execute("wait CG_BuyTianYuGift_Ask");
        // Tag 0's buy goes to the server as CG_BuyTianYuGift_Ask with id 201, not through the SDK.
        Assert.Contains("recv CG_BuyTianYuGift_Ask {\"id\":201}", Output.ToString());
        Assert.DoesNotContain("ChanConnector.Pay(", Log.ToString());

        // No predicate is given, so the dump that follows must already show the reply's items.
        Send("GC_XianShiQiangGou_Ret {\"Index\":0,\"ItemIdList\":[101,102],\"ItemNumList\":[1,10]}");
        ui = UIDriver.Dump();
        Assert.Contains(Root + "Items/Item(Clone)/Name \"天机宝珠\"", ui);
        // "#1" marks the second clone with the same name in the dump.
        Assert.Contains(Root + "Items/Item(Clone)#1/Count \"10\"", ui);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRechargeFirstBuyFlag, 201);
        // The buy flag for 201 sets mission data 369 to 1.
        Assert.Equal(1, Missions.GetMissionDataById((EMissionDataId)369));
        UIManager.CloseUI(3022);
    }

    [Fact]
    public void FlashSaleOpensOnTheFirstPriceNotSkipped()
    {
        Missions.SetMissionDataById(EMissionDataId.EMD_XianShiQiangGouRewardId, 2);
        UIManager.ShowUI(3022);
        Player.Frame();
        const string Root = "PopUIRoot/XianShiQiangGou/";
        var ui = UIDriver.Dump();
        Assert.Contains(Root + "Money/Price \"6\"", ui);
        Assert.Contains(Root + "Limit \"剩余次数：2\"", ui);
        // With reward id 2, the screen opens on index 1: Recv returns that message's body.
        Assert.Equal("{\"Index\":1}", Recv("CG_XianShiQiangGou_Ask"));
        UIManager.CloseUI(3022);
    }

    [Fact]
    public void NewIapGiftListsItsGiftsAndBuysAllWithinItsLimits()
    {
        const string Root = "PopUIRoot/SDirPurchase/";
        var data = GameManager.gameManager.PlayerDataPool;
        // Gift set 5 and level 20 are set before the screen opens, so its rows and buy-all are
        // filled.
        GameManager.gameManager.ServerCfg.NewIapGiftId = 5;
        data.AttrData.Level = 20;
        UIManager.ShowUI(854);
        var ui = UIDriver.Dump();
        Assert.Contains(Root + "Grid/Item(Clone)/Name \"直升礼包一\"", ui);
        Assert.Contains(Root + "Grid/Item(Clone)#1/Price \"$9.99\"", ui);
        Assert.Contains(Root + "BuyAll/Price \"一键满级\"", ui);
        Click(Root + "BuyAll");
        // Buy-all pays rmbId 410 at 19800.
        Assert.Contains("ChanConnector.Pay(一键满级, 410, 1, 19800,", Log.ToString());

        Click(Root + "Tips");
        Assert.Contains("MessageBox/Content \"购买直升礼包可直接提升等级，一键满级礼包每个角色限购一次。\"", UIDriver.Dump());
        Assert.Contains("MessageBox/Title \"直升礼包说明\"", UIDriver.Dump());

        Send("GC_SYNC_MISSIONDATA {\"DataIdList\":[4010],\"DataValueList\":[1]}");
        // Mission data 4010 at 1 disables buy-all and shows the limit label.
        Assert.Contains(Root + "BuyAll/Price \"已达购买上限\"", UIDriver.Dump());
        Assert.Equal(Root + "BuyAll is a disabled button", UIDriver.Click(Root + "BuyAll"));
        Send("GC_SYNC_MISSIONDATA {\"DataIdList\":[4001],\"DataValueList\":[1]}");
        // Setting 4001 brings the label back, but the button stays disabled.
        Assert.Contains(Root + "BuyAll/Price \"一键满级\"", UIDriver.Dump());
        Assert.Equal(Root + "BuyAll is a disabled button", UIDriver.Click(Root + "BuyAll"));

        Click(Root + "Close");
        Assert.Null(UIManager.GetUIByUIInfo(854));
        // Only the first buy-all reached the SDK.
        Assert.Equal(1, Count("ChanConnector.Pay("));
    }

    [Fact]
    public void NewIapGiftWithoutItsRowOpensWithoutGifts()
    {
        const string Root = "PopUIRoot/SDirPurchase/";
        UIManager.ShowUI(854);
        var ui = UIDriver.Dump();
        // Without NewIapGiftId set, no gift rows are made, yet buy-all keeps its label and Tips
        // must not throw.
        Assert.DoesNotContain(Root + "Grid/Item(Clone)", ui);
        Assert.Contains(Root + "BuyAll/Price \"一键满级\"", ui);
        Assert.DoesNotContain("Exception", Click(Root + "Tips"));
        Click(Root + "Close");
        Assert.Null(UIManager.GetUIByUIInfo(854));
    }

    // buy-all is refused below the level or VIP limit and at the limit of its refresh period
    [Fact]
    public void BuyAllFollowsTheRowsLimits()
    {
        var data = GameManager.gameManager.PlayerDataPool;
        var rmb = DataInstance<Tab_RMB>.Instance.GetDataById(410);
        // "today" is compared with the mission value as day*100+count; for example, if today were
        // 500, 50001 is refused and 49901 passes.
        int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Daily);
        GameManager.gameManager.ServerCfg.NewIapGiftId = 5;
        UIManager.ShowUI(854);
        // Each case sets the level, the VIP level, the row's RefreshType and MDId and the 4010
        // mission value. It then waits past the throttle, clicks buy-all and reports whether a new
        // SDK call was logged.
        Func<int, int, int, int, int, bool> buys = (level, vip, refresh, mdId, mission) =>
        {
            data.AttrData.Level = level;
            data.VipLvl = vip;
            (rmb.RefreshType, rmb.MDId) = (refresh, mdId);
            Missions.SetMissionDataById((EMissionDataId)4010, mission);
            int before = Count("ChanConnector.Pay(");
            StartTests.RunFor(2.1f);
            Click("PopUIRoot/SDirPurchase/BuyAll");
            return Count("ChanConnector.Pay(") > before;
        };
        try
        {
            Assert.True(buys(10, 0, 4, 4010, 0));
            Assert.False(buys(9, 0, 4, 4010, 0));
            rmb.BuyVipLimit = 1;
            // With BuyVipLimit 1, VIP 0 is refused and VIP 1 passes.
            Assert.False(buys(10, 0, 4, 4010, 0));
            Assert.True(buys(10, 1, 4, 4010, 0));
            rmb.BuyVipLimit = 0;
            Assert.False(buys(10, 0, 4, 4010, 1));
            // Refresh type 1 with MDId -1 is refused.
            Assert.False(buys(10, 0, 1, -1, 0));
            Assert.False(buys(10, 0, 1, 4010, today * 100 + 1));
            Assert.True(buys(10, 0, 1, 4010, (today - 1) * 100 + 1));
            // Refresh type 6 lets buy-all through even with a mission value of 99.
            Assert.True(buys(10, 0, 6, 4010, 99));
        }
        finally
        {
            (rmb.RefreshType, rmb.MDId, rmb.BuyVipLimit) = (4, 4010, 0);
        }
        // Five cases are refused, and each one logs the unmet-condition tip.
        Assert.Equal(5, Count("Tip: 未达到购买条件"));
        UIManager.CloseUI(854);
    }

    [Fact]
    public void VipTaskClaimsADoneTaskAndOpensTheScreenOfAnOpenOne()
    {
        // Syncs stage 1 with two tasks of status 1 and 0, and waits until the data exists before
        // the items are built.
        Send("GC_VipHaoli_Ret {\"Action\":0,\"Data\":{\"CurrentStage\":1,\"Data\":[{\"TaskList\":[{\"Status\":1},{\"Status\":0}]}]}}",
            () => GameManager.gameManager.PlayerDataPool.VipHaoliData != null);
        var prefab = Resources.Load<GameObject>("Prefab/UI/Recharge/VIPTaskItem");
        var tab = DataInstance<Tab_VipHaoLi>.Instance.GetDataById(1);
        var items = new List<GameObject>();
        for (int task = 0; task < 2; task++)
        {
            var go = UnityEngine.Object.Instantiate(prefab, GameObject.Find("UI Root/PopUIRoot").transform);
            go.name = "Task" + task;
            ComponentFactory.Inst.Create(typeof(VIPTaskItem), go);
            // Each item is built from tab row 1 at stage 1 with its own task index.
            ComponentFactory.Inst.GetComponent<VIPTaskItem>(go).Init(tab, 1, task);
            items.Add(go);
        }
        var ui = UIDriver.Dump();
        Assert.Contains("PopUIRoot/Task0/Progress \"[16C326](1/1)\"", ui);
        // Only task 0, whose status is 1, shows progress 1/1 and a red point.
        Assert.Contains("PopUIRoot/Task0/RedPoint", ui);
        Assert.Contains("PopUIRoot/Task1/Name \"参与一次充值\"", ui);
        Assert.Contains("PopUIRoot/Task1/Desc \"充值任意金额\"", ui);
        Assert.DoesNotContain("PopUIRoot/Task1/RedPoint", ui);

        Click("PopUIRoot/Task0");
        Server.Execute("wait CG_VipHaoli_Ask");
        // Clicking the done task asks for action 2 with the task index 0.
        Assert.Contains("recv CG_VipHaoli_Ask {\"Action\":2,\"Param\":0}", Output.ToString());

        Listen(EEventType.Event_OnDiamondTabSelect);
        Click("PopUIRoot/Task1");
        Assert.NotNull(UIManager.GetUIByUIInfo(3021));
        Assert.Equal(new[] { "OnDiamondTabSelect(2)" }, Fired);
        // Clicking the open task opens UI 3021 on diamond tab 2, and the cached UI info reads 2.
        Assert.Equal(2, UIManager.GetCacheUIInfo());
        UIManager.AddCacheUIInfoToUI(3021, -1);
        UIManager.CloseUI(3021);
        // The test created these items itself, so it destroys them; Destroy removes them at the
        // end of the frame.
        items.ForEach(UnityEngine.Object.Destroy);
    }
}
