/*
 * Each test sends server messages through Send, with a predicate naming the player, mission or
 * config state the message must leave. It then opens screens by id and reads their labels and
 * visibility, or checks the shared Log for the lines the client wrote. Values set by one message
 * are read by a later screen, so the messages must come before the Show that reads them. After
 * triggering a payment, the first test sets the private static nextPayTime on Utils back to 0 by
 * reflection.
 */
using System;
using Shark;
using Xunit;

// the player's state as the server's messages set it, read by the screens that show it
public class PlayerStateTests : GameSession
{
    [Fact]
    public void AttributesAndServerConfigReachTheLoadingTipIapGiftPayLineSheetBossesAndLogoutReport()
    {
        const string HelpTip = "TipUIRoot/LoadingUI/Content/HelpTip";
        const string Bosses = "BaseUIRoot/ShenMoStageUI/ScrollView/List/";
        // data is the live player data pool, so the VipLvl predicate below reads the value the
        // attribute message wrote.
        var data = GameManager.gameManager.PlayerDataPool;
        // NewIapGiftId is set before any screen that reads it is opened; the predicate waits until
        // the config holds 5.
        Send("GC_SERVER_CONFIG {\"NewIapGiftId\":5}", () => GameManager.gameManager.ServerCfg.NewIapGiftId == 5);
        Send("GC_PLAYER_BASEATTR {\"Guid\":7001,\"RoleName\":\"Hero\",\"Level\":20,\"MenPai\":10,\"VipLevel\":2,\"Sex\":2,\"CurExp\":1,"
            + "\"RealmLevel\":1,\"CombatValue\":99,\"ShenYuLevel\":2}", () => data.VipLvl == 2);
        // The scene message goes straight through the server object with no predicate, so the next
        // line waits on the loading tip instead.
        Server.Execute("send GC_ENTER_SCENE {\"sceneclass\":981}");
        StartTests.RunUntil(() => Shown(HelpTip));
        Assert.Equal("境界越高，可挑战的首领越强", Text(HelpTip));
        // The later Show and Click calls rely on this wait: a main player must exist, loading must
        // be over and message processing must be on.
        StartTests.RunUntil(() => ObjManager.Instance.MainPlayer != null && !LoadingWindow.IsLoading && NetworkSystem.Instance.CanProcessMsg);
        Show(854);
        Click("PopUIRoot/SDirPurchase/BuyAll");
        // The purchase log line carries Guid 7001, Level 20 and RoleName Hero from the attribute
        // message, in that order and separated by commas.
        Assert.Contains(", 7001, 20, Hero, ", Log.ToString());
        typeof(Utils).GetField("nextPayTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);

        // UI 3001 gets cache info 0 before it is shown and -1 before it is closed, so the setting
        // does not stay set for later tests.
        UIManager.AddCacheUIInfoToUI(3001, 0);
        Show(3001);
        // The FakeObj1002 node sits under FakeObjRoot, which is found through GameObject.Find
        // rather than under a UI root path.
        Assert.NotNull(UnityEngine.GameObject.Find("FakeObjRoot").transform.Find("FakeObjTrans/FakeObj1002"));
        UIManager.AddCacheUIInfoToUI(3001, -1);
        UIManager.CloseUI(3001);
        Show(3066);
        // The wait is on list entry 5 appearing, and entry 4 stays absent, so the list holds only
        // some indices.
        Send("GC_SyncWorldBossInfo {\"SceneId\":981}", () => Shown(Bosses + "5"));
        Assert.Null(UIDriver.Find(Bosses + "4"));
        // The back-to-login event writes a report to Log whose rolePower is the CombatValue 99
        // sent earlier, written as a quoted string.
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.AndroidBackToLogin, "x");
        Assert.Contains("\"rolePower\":\"99\"", Log.ToString());
    }

    [Fact]
    public void MissionDataAndEndTimeShowTheFlashSale()
    {
        var missions = GameManager.gameManager.MissionManager.Missions;
        // The predicate checks only id 370; id 368 is set by the same message.
        Send("GC_SYNC_MISSIONDATA {\"DataIdList\":[368,370],\"DataValueList\":[1,1]}", () => missions.GetMissionDataById((EMissionDataId)370) == 1);
        // The end time is 65.5 * 60 = 3930 s ahead of the server clock, which is 1 h 5 min 30 s.
        // The label below shows hours and minutes only, so the 30 s are dropped.
        Send("GC_SERVER_CONFIG {\"XianShiQiangGouEndTime\":" + ServerSeconds(65.5 * 60) + "}", () => GameManager.gameManager.ServerCfg.XianShiQiangGouEndTime > ServerTimeHelper.GetCurDateTime());
        Show(3022);
        Assert.Equal("1时5分", Text("PopUIRoot/XianShiQiangGou/Time"));
        Assert.True(Shown("PopUIRoot/XianShiQiangGou/Tags/Grid/0/Active"));
        UIManager.CloseUI(3022);
    }

    [Fact]
    public void MissionFlagsHideTheCommunityReward()
    {
        const string Panel = "PopUIRoot/FBCommunityPanel/";
        var missions = GameManager.gameManager.MissionManager.Missions;
        // The predicate shows that flag id 1 is EMF_AlreadyClickFacebookUrl; with only that flag
        // set, the GetReward button is visible.
        Send("GC_SYNC_MISSIONDATA {\"FlagIdList\":[1]}", () => missions.GetMissionFlagById(EMissionFlagId.EMF_AlreadyClickFacebookUrl));
        Show(EUIID.FBCommunityPanel);
        Assert.True(Shown(Panel + "GetReward"));
        // Flag 2 sets the reward-taken flag, but the wait for GoNow comes with the Community_Ret
        // message, after which GetReward is hidden.
        Send("GC_SYNC_MISSIONDATA {\"FlagIdList\":[2]}", () => missions.GetMissionFlagById(EMissionFlagId.EMF_AlreadyGetFacebookReward));
        Send("GC_Community_Ret {\"Id\":1,\"Type\":1}", () => Shown(Panel + "GoNow"));
        Assert.False(Shown(Panel + "GetReward"));
    }

    [Fact]
    public void MoneyReachesTheReviewHomeLabels()
    {
        const string Home = "BaseUIRoot/IOSTiShen/";
        StartTests.EnterScene(Server, "\"sceneclass\":2");
        Show(3067);
        // Money type 1 with 88 fills the YuanBao label and type 21 with 66 fills BangYuan; the
        // wait is on the second, then the first is checked.
        Send("GC_UPDATE_MONEY {\"MoneyTypeList\":[1,21],\"ValueList\":[88,66]}", () => Text(Home + "Money/BangYuan") == "66");
        Assert.Equal("88", Text(Home + "Money/YuanBao"));
    }

    [Fact]
    public void TheSiXiangBagFeedsTheEquip()
    {
        var sx = GameManager.gameManager.PlayerDataPool.SiXiangData;
        // SXScreenTests.Info fills the equip dictionary with 4 entries before the bag update.
        Send(SXScreenTests.Info, () => sx.SXEquipDic.Count == 4);
        Send("GC_UPDATE_CONTAINER {\"ContainerType\":3,\"ItemList\":[{\"Guid\":20,\"Id\":5112}]}", () => sx.SiXiangBagList.Count == 1);
        // After the equip result, the bag's first entry has guid 1 and slot list 0 of the equip
        // dictionary holds item 20.
        Send("GC_EquipSiXiang_Res {\"EquipGuid\":20,\"OptResult\":30}", () => sx.SiXiangBagList[0].ItemGuid == 1);
        Assert.Contains(sx.SXEquipDic[0], item => item.ItemGuid == 20);
    }

    [Fact]
    public void MountNamesTheMountPage()
    {
        var sx = GameManager.gameManager.PlayerDataPool.SiXiangData;
        Send(SXScreenTests.Info, () => sx.SXEquipDic.Count == 4);
        // Mount id 1 must be active before the page opens, because the page reads its name on
        // Show.
        Send("GC_SYNC_MOUNT {\"MountIdList\":[1]}", () => GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(1));
        Show(UIInfo.PetEquipUI);
        Assert.Equal("麒麟", Text("BaseUIRoot/PetEquipUI/Name"));
        UIManager.CloseUI(UIInfo.PetEquipUI);
    }
}
