/*
 * Feeds server messages for many activities into a started game and checks what the client stores
 * and which events it fires. Each test first names the events to Listen for. It then sends text
 * messages, each a message name followed by a JSON body, with Send. Finally it compares Fired, the
 * listened events in firing order with their printed arguments, against an expected list. Asks the
 * client sends are read back by message name with Recv, which gives their JSON body. Tips, the
 * session log and the chat manager's person messages are checked where a handler shows something
 * rather than storing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// the activity handlers, reached from the server stand-in through the handler table of the started game
public class ActivityTests : GameSession
{
    [Fact]
    public void HonourMessagesFillTheHonourData()
    {
        Listen(EEventType.Event_UpdatePanelByAchievementReward);
        Send("GC_RetAchievement {\"FinishId\":[1,2],\"AwardId\":[1]}");
        Send("GC_RetTitle {\"TitleId\":[3,7],\"CurTitleId\":3}");
        Send("GC_NewAchievement {\"Id\":5}");
        Send("GC_RetAchievementAward {\"Result\":1,\"Id\":2}");
        // Result 0 leaves Id 4 out of the awarded list. The expected events still hold
        // UpdatePanelByAchievementReward(4), so the reward event fires for a failed claim too.
        Send("GC_RetAchievementAward {\"Result\":0,\"Id\":4}");
        Send("GC_RetChangeTitle {\"TitleId\":7}");
        var honor = Data.HonorData;
        // FinishedAchievements is 1 and 2 from FinishId plus 5 from GC_NewAchievement.
        // AwardedAchievements is 1 from AwardId plus 2 from the successful claim.
        Assert.Equal(new[] { 1, 2, 5 }, honor.FinishedAchievements);
        Assert.Equal(new[] { 1, 2 }, honor.AwardedAchievements);
        Assert.Equal(new[] { 3, 7 }, honor.Titles);
        // GC_RetTitle made 3 the current title, and GC_RetChangeTitle replaces it with 7.
        Assert.Equal(7, honor.CurrentTitleId);
        Assert.Equal(new[] { "UpdatePanelByAchievementReward(2)", "UpdatePanelByAchievementReward(4)" }, Fired);
    }

    [Fact]
    public void HonourRulesNewTitlesAndAchievements()
    {
        Listen(EEventType.Event_UpdateTitleRedPoint, EEventType.Event_TitleTabShowRedPoint, EEventType.Event_ShowRedPointOnRoleBtn,
            EEventType.Event_UpdateTitleActivity, EEventType.Event_UpdateTitleBtnRedPoint);
        var honor = Data.HonorData;
        Send("GC_RetTitle {\"TitleId\":[3],\"CurTitleId\":3}");
        // Read flags for titles 1 and 3 are set by hand to show that GC_NewTitle drops them:
        // afterwards the dictionary holds only 7, unread.
        honor.m_titleReadFlagDict[1] = true;
        honor.m_titleReadFlagDict[3] = true;
        Send("GC_NewTitle {\"Id\":7}");
        Assert.Equal(new Dictionary<int, bool> { { 7, false } }, honor.m_titleReadFlagDict);
        Assert.Equal(new[] { "UpdateTitleRedPoint(True)", "TitleTabShowRedPoint(True)", "ShowRedPointOnRoleBtn(False,True)",
            "UpdateTitleActivity(7)", "UpdateTitleBtnRedPoint" }, Fired);

        Fired.Clear();
        // Title 3 is already owned. It is added unread beside 7, but only the activity and button
        // events fire, without the three red point events of the first new title.
        Send("GC_NewTitle {\"Id\":3}");
        Assert.Equal(new Dictionary<int, bool> { { 7, false }, { 3, false } }, honor.m_titleReadFlagDict);
        Assert.Equal(new[] { "UpdateTitleActivity(3)", "UpdateTitleBtnRedPoint" }, Fired);

        Fired.Clear();
        // Id 99 is expected to fire none of the listened events.
        Send("GC_NewTitle {\"Id\":99}");
        Assert.Empty(Fired);

        // Row 90 of the shared UI table is pointed at the MessageBox prefab with the
        // SelectRoleUILogic script so that ShowUI(90) opens a screen. The finally block closes
        // that screen and restores both fields, because later tests read the same table instance.
        var row = DataInstance<Tab_UIInfo>.Instance.GetDataById(90);
        var (path, script) = (row.Path, row.Script);
        (row.Path, row.Script) = ("MessageBox", "SelectRoleUILogic");
        try
        {
            UIManager.ShowUI(90);
            // While UI 90 is open, achievement 8 is held in NewAchvBeforeLogin instead of the
            // finished list, as the asserts below check.
            Send("GC_NewAchievement {\"Id\":8}");
        }
        finally
        {
            UIManager.CloseUI(90);
            (row.Path, row.Script) = (path, script);
        }
        // Under the SC_LANDLORD scene class, achievement 9 goes into neither list.
        Data.SceneClassID = (int)ESceneClass.SC_LANDLORD;
        Send("GC_NewAchievement {\"Id\":9}");
        Assert.Equal(new[] { 8 }, honor.NewAchvBeforeLogin);
        Assert.Empty(honor.FinishedAchievements);
    }

    [Fact]
    public void RongYaoStarUpdateReplacesOrAddsTheAwakeEntry()
    {
        Listen(EEventType.Event_RongYaoAwakeLevelUp);
        // The updates come for BaseID 9, then 4, then 9 again. The second update for 9 replaces
        // that entry's star in place, so the order stays 9 then 4 with stars 2 and 1. Every update
        // fires RongYaoAwakeLevelUp.
        Send("GC_RongYaoStarUpdate_Ret {\"Data\":{\"BaseID\":9,\"Star\":1}}");
        Send("GC_RongYaoStarUpdate_Ret {\"Data\":{\"BaseID\":4,\"Star\":1}}");
        Send("GC_RongYaoStarUpdate_Ret {\"Data\":{\"BaseID\":9,\"Star\":2}}");
        Assert.Equal(new[] { "9:2", "4:1" }, Data.RongYaoAwakeData.Select(d => d.BaseID + ":" + d.Star));
        Assert.Equal(new[] { "RongYaoAwakeLevelUp(9)", "RongYaoAwakeLevelUp(4)", "RongYaoAwakeLevelUp(9)" }, Fired);
    }

    [Fact]
    public void TianCiRedPacketsAreAskedGivenAndOpened()
    {
        Listen(EEventType.Event_ShowAcRedBagBtnList, EEventType.Event_SetAcRedBagNextStartTime, EEventType.Event_ShowAcRedBagEffect,
            EEventType.Event_ShowTipAcRedBag);
        // The login list brings package 1 already in state 1.
        Send("GC_TianCiHongFuLogin {\"TianCiHongFuDataList\":[{\"RedPackageIndex\":1,\"State\":1}]}");
        // The ask sends its argument as RedPackageTimeIndex.
        CG_AddRedPackageHandler.Execute(3);
        Assert.Equal("{\"RedPackageTimeIndex\":3}", Recv("CG_AddRedPackage"));
        // Status 1 appends package 2 in state 0. The successful GC_GetRedPackage below moves it to
        // state 1 and records item 1001 with count 5. The Status 0 reply for package 1 leaves its
        // state at 1.
        Send("GC_AddRedPackage {\"Status\":1,\"TianCiHongFuData\":{\"RedPackageIndex\":2,\"State\":0}}");
        CG_GetRedPackageHandler.Execute(2);
        Assert.Equal("{\"RedPackageIndex\":2}", Recv("CG_GetRedPackage"));
        Send("GC_GetRedPackage {\"Status\":1,\"RedPackageIndex\":2,\"ItemId\":1001,\"ItemNum\":5}");
        Send("GC_GetRedPackage {\"Status\":0,\"RedPackageIndex\":1}");
        var bag = Data.AcRedBagData;
        Assert.Equal(new[] { "1:1", "2:1" }, bag.DataList.Select(d => d.RedPackageIndex + ":" + d.State));
        Assert.Equal((1001, 5), (bag.ItemId, bag.ItemNum));
        Assert.Equal(new[] { "ShowAcRedBagBtnList(False)", "SetAcRedBagNextStartTime", "ShowAcRedBagEffect", "SetAcRedBagNextStartTime",
            "ShowTipAcRedBag(True)", "ShowAcRedBagBtnList(False)" }, Fired);
    }

    [Fact]
    public void WanGuQiBaoSyncsMissionsExpAndRewards()
    {
        Listen(EEventType.Event_UpdateAcQBStepMissionAwList, EEventType.Event_UpdateAcQBPropExp, EEventType.Event_UpdateAcQBPropReward);
        CG_UpdateWanGuDataHandler.Execute();
        Recv("CG_UpdateWanGuData");
        Send("GC_UpdateWanGuData {\"vMissionData\":[{\"nMissionRewardId\":5,\"nProgress\":1,\"nState\":0}]," +
            "\"vPropData\":{\"nLevel\":2,\"nExp\":30,\"IsSeniorOpened\":false,\"vLevelRewardId\":[1]}}");
        // Mission 5 goes from progress 1 to 3. The reward reply with nRetType 1 then sets its
        // state to AwDone. Both replies fire UpdateAcQBStepMissionAwList(5).
        Send("GC_WanGuMissionAddNew {\"nMissionRewardId\":5,\"nProgress\":3}");
        Send("GC_WanGuMissionDataReward {\"nRetType\":1,\"nMissionRewardId\":5}");
        // Level 3 and exp 10 from this reply replace the sync's 2 and 30. Its crit count, quick
        // flag and money cost are passed on as UpdateAcQBPropExp(2,True,100).
        Send("GC_UpdateWanGuPropExp {\"CriticalCount\":2,\"IsQuick\":true,\"MoneyCost\":100,\"nLevel\":3,\"nExp\":10}");
        // nType 2 adds level reward 2 to the 1 from the sync, giving LevelAwDone of 1 and 2. The
        // nType 1 reply with id -1 adds nothing but still fires UpdateAcQBPropReward(1).
        Send("GC_UpdateWanGuPropReward {\"nType\":2,\"nLevelRewardId\":2}");
        Send("GC_UpdateWanGuPropReward {\"nType\":1,\"nLevelRewardId\":-1}");
        var qb = Data.AcWGQiBaoDataList;
        Assert.Equal((3, (int)EAcWGQiBaoAwType.AwDone), (qb.Missions[5].nProgress, qb.Missions[5].nState));
        Assert.Equal((3, 10, true), (qb.Level, qb.Exp, qb.IsSeniorOpened));
        Assert.Equal(new[] { 1, 2 }, qb.LevelAwDone);
        Assert.Equal(StrDictionary.GetClientDictionaryString(173016), Tip);
        Assert.Equal(new[] { "UpdateAcQBStepMissionAwList(5)", "UpdateAcQBStepMissionAwList(5)", "UpdateAcQBPropExp(2,True,100)",
            "UpdateAcQBPropReward(2)", "UpdateAcQBPropReward(1)" }, Fired);
    }

    [Fact]
    public void ArtifactsAreAddedShownAndLevelledWithAChatLine()
    {
        Listen(EEventType.Event_ArtifactLevelUp);
        // Adding artifact 2 at level 2 makes it the shown artifact. It also fires
        // ArtifactLevelUp(2), the first of the three events for id 2.
        Send("GC_AddNewArtifact {\"Unit\":{\"Id\":2,\"Level\":2}}");
        Assert.Equal(2, Data.ArtifactData.ShowArtifactId);
        // Two replies raise artifact 2 to level 3, and the unowned artifact 1 is added at level 1.
        // The list is compared sorted as text, so storage order is not checked. Only one BaGuaLu
        // chat line with level 3 is expected for the two level 3 replies.
        Send("GC_ArtifactLevelUp_Ret {\"vUnit\":{\"Id\":2,\"Level\":3}}");
        Send("GC_ArtifactLevelUp_Ret {\"vUnit\":{\"Id\":2,\"Level\":3}}");
        Send("GC_ArtifactLevelUp_Ret {\"vUnit\":{\"Id\":1,\"Level\":1}}");
        Assert.Equal(new[] { "1:1", "2:3" }, Data.ArtifactData.Artifacts.Select(u => u.Id + ":" + u.Level).OrderBy(s => s));
        Assert.Equal(new[] { "System_BaGuaLu 3" }, GameManager.gameManager.ChatManager.PersonMessages);
        Assert.Equal(new[] { "ArtifactLevelUp(2)", "ArtifactLevelUp(2)", "ArtifactLevelUp(2)", "ArtifactLevelUp(1)" }, Fired);
    }

    [Fact]
    public void FirstDeviceAddReportsTheDevicePlaceToTheSdk()
    {
        // The place fields are expected in the log as a JSON object escaped inside a string, with
        // every quote preceded by a backslash.
        Send("GC_First_Device_Add {\"country\":\"CN\",\"country_code\":\"86\",\"province\":\"GD\",\"city\":\"SZ\"}");
        Assert.Contains("{\\\"country\\\":\\\"CN\\\",\\\"country_code\\\":\\\"86\\\",\\\"province\\\":\\\"GD\\\",\\\"city\\\":\\\"SZ\\\"}", Log.ToString());
    }

    [Fact]
    public void ArenaFightSyncsHpCountsDownAndEnds()
    {
        Listen(EEventType.Event_UpdateTargetHp_Other, EEventType.Event_UpdateTargetLingGang, EEventType.Event_RestOfflineCompetitionCountTime,
            EEventType.Event_UpdateTowerCountDownEnterPanel, EEventType.Event_OfflineCompetitionResetTargetHp);
        Send("GC_ArenaMatchTarget {\"Name\":\"Foe\"}");
        // OptType 0 passes the foe's hp, 50 of 100, with -1 as the first argument, plus LingGang
        // 3. OptType 1 carries a start time 5500 ahead of the server clock and shows a countdown
        // of 5, the whole seconds left.
        Send("GC_ArenaMatch_Ret {\"OptType\":0,\"CurHp\":50,\"HpMax\":100,\"CurLingGang\":3}");
        Send("GC_ArenaMatch_Ret {\"OptType\":1,\"StartTime\":" + (ServerTimeHelper.CurServerTime + 5500) + "}");
        Assert.Equal("Foe", Data.OfflineCompetionTarget.Name);
        Assert.Equal(new[] { "UpdateTargetHp_Other(-1,50,100)", "UpdateTargetLingGang(3,0,False)", "RestOfflineCompetitionCountTime",
            "UpdateTowerCountDownEnterPanel(5,)", "OfflineCompetitionResetTargetHp" }, Fired);
        // The session log is expected to hold a "no UI 129" line from these replies.
        Assert.Contains("no UI 129", Log.ToString());
        float sent = Time.time;
        // Server.Execute hands the end message to the server directly. The loop then runs frames
        // until "no UI 845" appears in the log. At least two seconds of game time must pass, with
        // 1.99 allowing for float rounding.
        Server.Execute("send GC_ArenaPKEnd_Ret {}");
        StartTests.RunUntil(() => Log.ToString().Contains("no UI 845"));
        Assert.True(Time.time - sent >= 1.99f);
    }

    [Fact]
    public void ArenaRulesStoreByAction()
    {
        Listen(EEventType.Event_OfflineCompetitionSyncData, EEventType.Event_OfflineCompetitionTopThreeData,
            EEventType.Event_OfflineCompetitionBuyTicketRet, EEventType.Event_OfflineCompetitionUpdatePanelAfterGetReward);
        // Action 0 syncs the rank, the user data and both lists.
        Send("GC_Arena_Ret {\"UserRank\":5,\"Action\":0,\"UserData\":{\"Ticket\":3},\"RankList\":[{\"Name\":\"A\"}]," +
            "\"RecordList\":[{\"Name\":\"B\"}]}");
        // A second action 0 without lists sets rank 4 and ticket 2 but keeps the A and B lists, so
        // absent lists do not clear stored ones.
        Send("GC_Arena_Ret {\"UserRank\":4,\"Action\":0,\"UserData\":{\"Ticket\":2}}");
        Assert.Equal((4, 2), (Data.OfflineCompetionCurRank, Data.OfflineCompetionUserData.Ticket));
        Assert.Equal(("A", "B"), (Data.OfflineCompetionRankList.Single().Name, Data.OfflineCompetionRecordList.Single().Name));
        // Action 1 replaces only the rank list.
        Send("GC_Arena_Ret {\"UserRank\":4,\"Action\":1,\"RankList\":[{\"Name\":\"C\"}]}");
        Assert.Equal("C", Data.OfflineCompetionRankList.Single().Name);
        Send("GC_Arena_Ret {\"UserRank\":4,\"Action\":2,\"UserData\":{\"Ticket\":9}}");
        // Actions 2 and 3 both store user data, and the later ticket 8 wins.
        Send("GC_Arena_Ret {\"UserRank\":4,\"Action\":3,\"UserData\":{\"Ticket\":8}}");
        Assert.Equal(8, Data.OfflineCompetionUserData.Ticket);
        // Action 4 stores the rank and user data, and action 5 the rank list. The seven replies
        // give six listened events in all.
        Send("GC_Arena_Ret {\"UserRank\":3,\"Action\":4,\"UserData\":{\"Ticket\":7}}");
        Send("GC_Arena_Ret {\"UserRank\":3,\"Action\":5,\"RankList\":[{\"Name\":\"D\"}]}");
        Assert.Equal((3, 7, "D"), (Data.OfflineCompetionCurRank, Data.OfflineCompetionUserData.Ticket, Data.OfflineCompetionRankList.Single().Name));
        Assert.Equal(new[] { "OfflineCompetitionSyncData", "OfflineCompetitionSyncData", "OfflineCompetitionTopThreeData",
            "OfflineCompetitionBuyTicketRet", "OfflineCompetitionUpdatePanelAfterGetReward", "OfflineCompetitionTopThreeData" }, Fired);
    }

    [Fact]
    public void JuBaoFuDaiAndPenStoreTheirDataAndShowThePrize()
    {
        Listen(EEventType.Event_UpdateJuBaoPenPanel, EEventType.Event_InitFuDaiShowPanel, EEventType.Event_UpdateJFuDaiReward,
            EEventType.Event_UpdateFuDaiPanel, EEventType.Event_JuBaoPen_SyncData, EEventType.Event_JuBaoPen_DrawResult, EEventType.Event_JuBaoPen_GlobalList);
        // The global and user draw counts, 100 and 3, land in PenGlobalData and PenUserData.
        Send("GC_JuBaoFuDai_Ret {\"GlobalData\":{\"DrawCount\":100},\"UserData\":{\"DrawCount\":3}}");
        Send("GC_JuBaoFuDaiLottery_Ret {\"Action\":2,\"PrizeItem\":77,\"Data\":{\"FuDaiCount\":1},\"Records\":[{\"Name\":\"A\"}]}");
        // Action 3 carries no PrizeItem, so the prize 77 from action 2 stays. The FuDai count
        // drops to 0 and the records list is replaced by A and B.
        Send("GC_JuBaoFuDaiLottery_Ret {\"Action\":3,\"Data\":{\"FuDaiCount\":0},\"Records\":[{\"Name\":\"A\"},{\"Name\":\"B\"}]}");
        Send("GC_JuBaoPen_Ret {\"Action\":1,\"Data\":{\"Pool\":400}}");
        // Pool 500 from the later reply overwrites 400. Message arguments print by their type name
        // in Fired, as in JuBaoPen_SyncData(Shark.GC_JuBaoPen_Ret).
        Send("GC_JuBaoPen_Ret {\"Action\":2,\"Data\":{\"Pool\":500}}");
        // The grand prize reply is expected to give a "no UI 840" log line and
        // JuBaoPen_GlobalList.
        Send("GC_JuBaoPenGrandPrize_Ret {}");
        var jubao = Data.JubaoData;
        Assert.Equal((100, 3), (jubao.PenGlobalData.DrawCount, jubao.PenUserData.DrawCount));
        Assert.Equal((77, 0), (jubao.FuDiaPeize, jubao.FuDaiData.FuDaiCount));
        Assert.Equal(new[] { "A", "B" }, jubao.FuDaiRecordsList.Select(r => r.Name));
        Assert.Equal(500, Data.JuBaoPenData.Pool);
        Assert.Contains("no UI 840", Log.ToString());
        Assert.Equal(new[] { "UpdateJuBaoPenPanel", "InitFuDaiShowPanel([77])", "UpdateFuDaiPanel", "UpdateJFuDaiReward", "UpdateFuDaiPanel",
            "JuBaoPen_SyncData(Shark.GC_JuBaoPen_Ret)", "JuBaoPen_DrawResult(Shark.GC_JuBaoPen_Ret)", "JuBaoPen_GlobalList(Shark.GC_JuBaoPenGrandPrize_Ret)" }, Fired);
    }

    [Fact]
    public void NiuDanJiAndQiYuanBaoGeHandOnTheirDraws()
    {
        Listen(EEventType.Event_NiuDanJi, EEventType.Event_OpenNiuDanJi, EEventType.Event_QiYuanBaoGe_AwardRecord, EEventType.Event_QiYuanBaoGe_PlayRewardsAnim);
        Send("GC_NiuDanJi_Ret {\"ItemId\":5}");
        Send("GC_OpenNiuDanJi_Ret {\"NiuDanJiBigRecord\":[{\"Name\":\"A\"}]}");
        Send("GC_OpenQiYuanBaoGe_Ret {}");
        Send("GC_QiYuanBaoGe_Ret {\"QiYuanBaoGeFreeEndTime\":123}");
        // A free end time of 0 does not overwrite the stored 123. Both replies still fire the
        // rewards animation event with True.
        Send("GC_QiYuanBaoGe_Ret {\"QiYuanBaoGeFreeEndTime\":0}");
        Assert.Equal(123, Data.QiYuanBaoGeFreeEndTime);
        Assert.Contains("no UI " + UIInfo.QiYuanBaoGeUI, Log.ToString());
        Assert.Equal(new[] { "NiuDanJi(5)", "OpenNiuDanJi([Shark.WELTATROJuBaoRecord])", "QiYuanBaoGe_AwardRecord(Shark.GC_OpenQiYuanBaoGe_Ret)",
            "QiYuanBaoGe_PlayRewardsAnim(Shark.GC_QiYuanBaoGe_Ret,True)", "QiYuanBaoGe_PlayRewardsAnim(Shark.GC_QiYuanBaoGe_Ret,True)" }, Fired);
    }

    [Fact]
    public void ZaDanUpdatesByAction()
    {
        Listen(EEventType.Event_ActivityZaDanList, EEventType.Event_ActivityZaDanAwardUpdate, EEventType.Event_ActivityZaDanFreeUpdate,
            EEventType.Event_ActivityZaDanRecordUpdate, EEventType.Event_ActivityZaDanRedPointUpdate);
        // Action 1 is the full load and fires all five listened events.
        Send("GC_ActivityZaDan_Ret {\"Action\":1,\"FreeCount\":2,\"EggState\":[0,1],\"Records\":[{\"Name\":\"A\"}]}");
        Assert.Equal(new[] { "ActivityZaDanList", "ActivityZaDanAwardUpdate", "ActivityZaDanFreeUpdate", "ActivityZaDanRecordUpdate",
            "ActivityZaDanRedPointUpdate" }, Fired);
        Fired.Clear();
        // Each partial action fires its own event and then the red point update: action 0 the
        // records, 3 the free count and 4 the egg states.
        Send("GC_ActivityZaDan_Ret {\"Action\":0,\"Records\":[{\"Name\":\"B\"}]}");
        Send("GC_ActivityZaDan_Ret {\"Action\":3,\"FreeCount\":0}");
        Send("GC_ActivityZaDan_Ret {\"Action\":4,\"EggState\":[1,1]}");
        var zadan = Data.ActivityZaDanData;
        Assert.Equal((0, "B"), (zadan.FreeCount, zadan.Records.Single().Name));
        Assert.Equal(new[] { 1, 1 }, zadan.EggState);
        Assert.Equal(new[] { "ActivityZaDanRecordUpdate", "ActivityZaDanRedPointUpdate", "ActivityZaDanFreeUpdate", "ActivityZaDanRedPointUpdate",
            "ActivityZaDanAwardUpdate", "ActivityZaDanRedPointUpdate" }, Fired);
    }

    [Fact]
    public void MergeRankAndDreamlandFetterAreStoredAndChecked()
    {
        Listen(EEventType.Event_MergeConsumeRankUpdate, EEventType.Event_UpdateShenWangFetterView, EEventType.Event_UpdateBottomMenuRedPoint);
        // The own rank and value and the rank names are stored as sent, so RankName[1] is B.
        Send("GC_MergeRankActivity_Ret {\"SelfRank\":2,\"SelfValue\":900,\"RankName\":[\"A\",\"B\"],\"RankValue\":[1000,900]}");
        // Type 4 with two hunt times stores fetter 1 and puts the ShenWangDian hunt red point into
        // the other red point list.
        Send("GC_DreamlandFetter_Ret {\"Type\":4,\"Data\":{\"HuntTimes\":2,\"FetterId\":[1]}}");
        Assert.Equal((2, 900L, "B"), (Data.MergeConsumeRankData.SelfRank, Data.MergeConsumeRankData.SelfValue, Data.MergeConsumeRankData.RankName[1]));
        Assert.Equal(new[] { 1 }, Data.ShenWangDianData.FetterIds);
        Assert.Contains(Games.GlobeDefine.ETopLeftRedPointType.Type_ShenWangDianHunt, GameManager.gameManager.UpAndRedPointManager.OtherRedPointList);
        // Type 1 with zero hunt times empties that list again.
        Send("GC_DreamlandFetter_Ret {\"Type\":1,\"Data\":{\"HuntTimes\":0,\"FetterId\":[1,2]}}");
        Assert.Empty(GameManager.gameManager.UpAndRedPointManager.OtherRedPointList);
        Assert.Equal(new[] { "MergeConsumeRankUpdate", "UpdateShenWangFetterView()", "UpdateBottomMenuRedPoint", "UpdateBottomMenuRedPoint" }, Fired);
    }

    [Fact]
    public void ShenMoJiangYuBuyTipsItsResult()
    {
        Listen(EEventType.Event_InitShenMoJiangYuBuyCountUI, EEventType.Event_InitBossInfo);
        Send("GC_ShenMoJiangYuBuyKillBossTire_Ret {\"IsSuccess\":true}");
        // A successful buy shows client string 26814, and a failed one 26807.
        Assert.Equal(StrDictionary.GetClientDictionaryString(26814), Tip);
        Send("GC_ShenMoJiangYuBuyKillBossTire_Ret {\"IsSuccess\":false}");
        Assert.Equal(StrDictionary.GetClientDictionaryString(26807), Tip);
        Assert.Equal(new[] { "InitShenMoJiangYuBuyCountUI", "InitBossInfo" }, Fired);
    }

    [Fact]
    public void RongYaoLotteryDrawsLocksAndRefreshes()
    {
        Listen(EEventType.Event_DZGDBottomItemStageUpdate, EEventType.Event_DZGDrawItemUpdate, EEventType.Event_DZGDrawPointUpdate, EEventType.Event_UpdateItem);
        // Both item ids of the successful draw fire a stage update, but 9999 is left out of the
        // draw list, where the second bracket shows -1. The 1001x1 of the Result 0 draw appears in
        // no event.
        Send("GC_RongYaoLottery_Ret {\"Type\":0,\"Result\":1,\"ItemId\":[1001,9999],\"ItemCount\":[2,1]}");
        Send("GC_RongYaoLottery_Ret {\"Type\":0,\"Result\":0,\"ItemId\":[1001],\"ItemCount\":[1]}");
        Send("GC_RongYaoLottery_Ret {\"Type\":1,\"Result\":1,\"ItemId\":[1003]}");
        Send("GC_RongYaoLottery_Ret {\"Type\":2,\"Result\":1}");
        Assert.Contains("no UI 883", Log.ToString());
        Assert.Equal(new[] { "DZGDBottomItemStageUpdate(1001)", "DZGDBottomItemStageUpdate(9999)", "DZGDrawItemUpdate([1001x2],[-1])",
            "DZGDrawPointUpdate", "DZGDBottomItemStageUpdate(1003)", "UpdateItem" }, Fired);
    }

    [Fact]
    public void JianBaoGeRulesFilterTheResultItems()
    {
        Listen(EEventType.Event_JianBaoGe, EEventType.Event_JianBaoGeResult);
        // The item of this Result 0 reply never reaches the result event.
        Send("GC_JianBaoGe_Ret {\"Result\":0,\"ItemId\":[1001],\"ItemCount\":[1]}");
        // Of the four ids, only 1001 and 1003 reach the result event. Each keeps its own count, 2
        // and 5, so dropped entries do not shift the counts. The second list holds one -1 per kept
        // item.
        Send("GC_JianBaoGe_Ret {\"Result\":1,\"ItemId\":[1001,1002,9999,1003],\"ItemCount\":[2,3,4,5]}");
        Assert.Contains("no UI " + UIInfo.JianBaoGeResultUI, Log.ToString());
        Assert.Equal(new[] { "JianBaoGe", "JianBaoGeResult([1001x2 1003x5],[-1 -1],System.Action)" }, Fired);
    }

    [Fact]
    public void ActivityPrayRulesByAction()
    {
        Listen(EEventType.Event_ActivityPrayRecordUpdate, EEventType.Event_ActivityPrayDrawOne, EEventType.Event_ActivityPrayDrawTen,
            EEventType.Event_ActivityPrayShopUpdate, EEventType.Event_CheckAllRedPoint);
        // Action 1 sets score 10 and the records, action 2 is a single draw and action 3 a ten
        // draw. Action 4 is a shop reply, and its score 5 is the one that stays. Every action
        // fires CheckAllRedPoint after its own event.
        Send("GC_ActivityPray_Ret {\"Action\":1,\"Score\":10,\"Records\":[{\"Name\":\"A\"}]}");
        Send("GC_ActivityPray_Ret {\"Action\":2,\"ItemId\":[5],\"ItemNum\":[2]}");
        Send("GC_ActivityPray_Ret {\"Action\":3,\"ItemId\":[5,6],\"ItemNum\":[1,2],\"Score\":30}");
        Send("GC_ActivityPray_Ret {\"Action\":4,\"Score\":5}");
        Assert.Equal((5, "A"), (Data.ActivityPrayData.Score, Data.ActivityPrayData.Records.Single().Name));
        // One chat line is added per drawn entry: 5 from the single draw, then 5 and 6 from the
        // ten draw. Each line ends in 1, even where ItemNum is 2.
        Assert.Equal(new[] { "System_Item 5 1", "System_Item 5 1", "System_Item 6 1" }, GameManager.gameManager.ChatManager.PersonMessages);
        Assert.Equal(new[] { "ActivityPrayRecordUpdate", "CheckAllRedPoint", "ActivityPrayDrawOne(5x2)", "CheckAllRedPoint",
            "ActivityPrayDrawTen([5x1 6x2])", "CheckAllRedPoint", "ActivityPrayShopUpdate", "CheckAllRedPoint" }, Fired);
    }
}
