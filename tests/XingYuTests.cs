/*
 * Drives the XingYu season through server messages and two panels, checking what each message
 * stores on the racing manager and player data, which events it fires, and what the panels show
 * and send. The GameSession base supplies Listen, Send, Click, Text and Recv. Each Send waits
 * until its condition holds, so the Fired counts in those conditions track how many events each
 * message has added.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Xunit;

public class XingYuTests : GameSession
{
    /// <summary>
    /// Shortcut to the racing manager that the message handlers write into.
    /// </summary>
    static XingYuRacingManager Racing
    {
        get { return GameManager.gameManager.XingYuRacingManager; }
    }

    [Fact]
    public void XingYuMessagesStoreTheSeasonAndFireTheirEvents()
    {
        Listen(EEventType.Event_UpdateXingYuData, EEventType.Event_UpdateShenYuRedPoint, EEventType.Event_UpdateXingYuRankData, EEventType.Event_StarCraftOccupyNoticeUpdate);
        // The full season message fires two events, data update and red point, so the wait stops
        // at two.
        Send("GC_XingYuData_Ret {\"GroupId\":1,\"MenPiaoRate\":200,\"CurRacingProgress\":40,\"CurRacingRank\":7,\"MenPiaoNum\":5,\"UserScore\":900,\"SuccessIdList\":[1,2,5,99],\"HasMenPiaoReward\":true}", () => Fired.Count == 2);
        Assert.Equal((200, 40, 7, 5, 900), (Racing.MenPiaoRate, Racing.CurRacingProgress, Racing.CurRacingRank, Racing.MenPiaoNum, Racing.UserScore));
        Assert.Equal((8, 4), (Racing.GetStarCountByGroup(), Racing.SuccessIdCount));
        Assert.Equal((1, 1, 1, 0), (Racing.GetSuccessStarNumByType(6), Racing.GetSuccessStarNumByType(2), Racing.GetSuccessStarNumByType(-1), Racing.GetSuccessStarNumByType(3)));
        Assert.True(GameManager.gameManager.PlayerDataPool.ShenYuData.RacingMenPiaoRewardRedPoint());

        // This update carries only the rank and ids, so progress and score keep 40 and 900. Of ids
        // 4 and 5, only 4 is appended, because 5 is already in the list.
        Send("GC_UpdateXingYuData_Ret {\"CurRacingRank\":3,\"SuccessIdList\":[4,5]}", () => Fired.Count == 4);
        Assert.Equal((40, 3, 900), (Racing.CurRacingProgress, Racing.CurRacingRank, Racing.UserScore));
        Assert.Equal(new[] { 1, 2, 5, 99, 4 }, Racing.SuccessIdList);

        // Rank type 2 fills the server lists and type 3 fills the user lists; each reply adds one
        // rank event.
        Send("GC_XingYuRank_Ret {\"XingYuRankType\":2,\"ServerRankData\":[{\"RankId\":1},{\"RankId\":2}],\"MyServerRankData\":{\"RankId\":2}}", () => Fired.Count == 5);
        Send("GC_XingYuRank_Ret {\"XingYuRankType\":3,\"UserRankData\":[{\"RankId\":1}],\"MyUserRankData\":{\"RankId\":9}}", () => Fired.Count == 6);
        Assert.Equal((2, 2, 1, 9), (Racing.ServerRankData.Count, Racing.MyServerRankData.RankId, Racing.UserRankData.Count, Racing.MyUserRankData.RankId));

        Send("GC_XingYuJiJie_Ret {\"JiJieInfo\":{}}", () => Fired.Count == 7);
        Assert.NotNull(Racing.JiJieInfo);
        Send("GC_StarCraftOccupyNotice_Ret {\"StarCraftOccupyList\":[3,4]}", () => Fired.Count == 8);
        Assert.Equal(new[] { "UpdateXingYuData", "UpdateShenYuRedPoint", "UpdateXingYuData", "UpdateShenYuRedPoint", "UpdateXingYuRankData", "UpdateXingYuRankData", "UpdateXingYuData", "StarCraftOccupyNoticeUpdate([3 4])" }, Fired);
    }

    [Fact]
    public void FlipRewardOpensTheEntrancePanelOrFiresInARewardScene()
    {
        var data = GameManager.gameManager.PlayerDataPool;
        Listen(EEventType.Event_XingYuFanPaiAfterClick);
        // Outside a reward scene, the reply fills the flip and copy-scene lists and asks for the
        // entrance panel, which the log records as missing, and it fires no event.
        var log = StartTests.WithLog(() => Send("GC_XingYuReward_Ret {\"RewardType\":4,\"Items\":[7],\"ItemNums\":[2],\"CopyItems\":[8],\"CopyItemNums\":[3]}", () => data.XingYuCopySceneItemIDList.Count == 1));
        Assert.Equal((7, 2, 3), (data.XingYuFanPaiItemIDList[0], data.XingYuFanPaiItemNumList[0], data.XingYuCopySceneItemNumList[0]));
        Assert.Empty(Fired);
        Assert.Contains("ShowUI: no UI " + UIInfo.XingYuRacingEntranceBtnPanel, log);

        // Once the running scene is the reward scene, the same reply fires the after-click event
        // instead.
        GameManager.gameManager.RunningScene = (int)StageScenario.StageShenYuRacingSkyReward;
        Send("GC_XingYuReward_Ret {\"RewardType\":4,\"Items\":[9],\"ItemNums\":[1]}", () => Fired.Count == 1);
        Assert.Equal(9, data.XingYuFanPaiItemIDList[0]);
        // This reply has no copy items, so the copy-scene list still holds 8 from the first reply.
        Assert.Equal(8, data.XingYuCopySceneItemIDList[0]);
    }

    /// <summary>
    /// Builds expected text from the client string table with the same ids and arguments the panel
    /// uses, so the checks do not depend on the wording.
    /// </summary>
    static string Str(int id, params object[] args)
    {
        return StrDictionary.GetClientDictionaryString(id, args);
    }

    [Fact]
    public void RacingMapShowsTheSeasonAndItsButtonsWaitForTheSeason()
    {
        var data = GameManager.gameManager.PlayerDataPool;
        var config = GameManager.gameManager.ServerCfg;
        Listen(EEventType.Event_ExShopOpenTab);
        UIManager.ShowUI(872);
        Send("GC_XingYuData_Ret {\"GroupId\":1,\"MenPiaoRate\":200,\"CurRacingProgress\":40,\"MenPiaoNum\":5,\"UserScore\":901,\"CurXingTuRank\":3,\"SuccessIdList\":[1,5],\"HasMenPiaoReward\":true}", () => Racing.UserScore == 901);
        string map = "PopUIRoot/RacingMapUINew/";
        Assert.Equal(Str(1662802, 200), Text(map + "ZhuanHuaLv"));
        Assert.Equal(Str(1662803, 40), Text(map + "RacingProgress"));
        Assert.Equal(Str(1662804, Str(1669185)), Text(map + "RacingRank"));
        // Two success ids in group 1, whose star count the first test shows as 8, give 25.00.
        Assert.Equal(Str(1662805, "25.00"), Text(map + "XingTuProgress"));
        Assert.Equal(Str(1662806, 3), Text(map + "XingTuRank"));
        Assert.Equal((Str(1662807, 5), Str(1662808, 901)), (Text(map + "MenPiao"), Text(map + "Score")));
        Assert.Equal(Str(1662809, 1, 0, 0, 0, 1, 0), Text(map + "ZhanLing"));
        Assert.True(UIDriver.Find(map + "Task/RedPoint").activeSelf);

        // An enabled privilege with id 30 raises the shown rate from 200 to 300 once the rate
        // event fires.
        data.PrivilegeUnitList.Add(new WELTATROPrivilegeUnit { Id = 30, Enabled = true });
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMoYuZhuanHuaLv);
        Assert.Equal(Str(1662802, 300), Text(map + "ZhuanHuaLv"));

        // With the end time in the past, the point award click only shows a tip and opens nothing.
        config.StarCraftEndTime = DateTime.MinValue;
        var log = Click(map + "PointAward");
        Assert.Contains("Tip: " + Str(1671001), log);
        Assert.DoesNotContain("ShowUI", log);
        config.StarCraftEndTime = DateTime.Now.AddDays(1);
        Assert.Contains("ShowUI: no UI 636", Click(map + "PointAward"));
        Assert.Contains("ShowUI: no UI 634", Click(map + "Task"));
        Assert.Contains("ShowUI: no UI 635", Click(map + "Rank"));
        // The shop click also sets the shop-visit flag and fires the tab event with arguments 2
        // and 106.
        Assert.Contains("ShowUI: no UI 18", Click(map + "Shop"));
        Assert.True(data.IsShenYuGoToShop);
        Assert.Equal(new[] { "ExShopOpenTab(2,106)" }, Fired);
        // After SetSceneId(981, 1), the rank click shows a tip instead of opening its panel.
        data.SetSceneId(981, 1);
        Assert.Contains("Tip: " + Str(99244), Click(map + "Rank"));

        Click(map + "Help");
        // The help content has its literal backslash-n sequences turned into line breaks.
        Assert.Equal((Str(1662837), Str(1662838).Replace("\\n", "\n")), (Text("MessageUIRoot/MessageBox/Title"), Text("MessageUIRoot/MessageBox/Content")));
        Click("MessageUIRoot/MessageBox/OK");

        Click(map + "Notice");
        Assert.True(UIDriver.Find("PopUIRoot/MoYuUI/MainPanel/Notice").activeSelf);
        // The notice click shows the MoYuUI notice panel; closing 859 here keeps it from staying
        // open.
        UIManager.CloseUI(859);
        Click(map + "Close");
        Assert.Null(UIManager.GetUIByUIInfo(872));
    }

    [Fact]
    public void MoYuAsksForTheSeasonAndSwitchesTabs()
    {
        try
        {
            UIManager.ShowUI(859);
            // Opening the panel sends the season request with an empty body.
            Assert.Equal("{}", Recv("CG_XingYuData_Ask"));
            string ui = "PopUIRoot/MoYuUI/";
            Click(ui + "Tabs/Racing");
            Assert.Equal((true, false), (UIDriver.Find(ui + "MainPanel/RacingMain").activeSelf, UIDriver.Find(ui + "MainPanel/Notice").activeSelf));
            // Selecting tab 1 through this event hides the racing view and shows the notice with
            // its tab marked.
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 1);
            Assert.Equal((false, true), (UIDriver.Find(ui + "MainPanel/RacingMain").activeSelf, UIDriver.Find(ui + "MainPanel/Notice").activeSelf));
            Assert.True(UIDriver.Find(ui + "Tabs/Notice/Select").activeSelf);

            Send("GC_XingYuData_Ret {\"HasRacingReward\":true}", () => UIDriver.Find(ui + "Tabs/Racing/RedPoint").activeSelf);
            // A reply without HasRacingReward clears the red point, so the flag is read from each
            // reply and not kept from the last one.
            Send("GC_XingYuData_Ret {}", () => !UIDriver.Find(ui + "Tabs/Racing/RedPoint").activeSelf);
        }
        finally
        {
            // Runs even when an assertion fails, so later tests start without this panel open.
            UIManager.CloseUI(859);
        }
    }
}
