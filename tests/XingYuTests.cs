using System;
using System.Collections.Generic;
using Shark;
using Xunit;

public class XingYuTests : IClassFixture<GameSession>
{
    readonly GameSession m_Session;

    public XingYuTests(GameSession session)
    {
        m_Session = session;
    }

    static XingYuRacingManager Racing
    {
        get { return GameManager.gameManager.XingYuRacingManager; }
    }

    [Fact]
    public void XingYuMessagesStoreTheSeasonAndFireTheirEvents()
    {
        var fired = new List<string>();
        Action onData = () => fired.Add("Data");
        Action onRedPoint = () => fired.Add("RedPoint");
        Action onRank = () => fired.Add("Rank");
        Action<List<int>> onNotice = list => fired.Add("Notice " + string.Join(",", list));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateXingYuData, onData);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenYuRedPoint, onRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateXingYuRankData, onRank);
        CEventManager.Instance.RegisterEvent(EEventType.Event_StarCraftOccupyNoticeUpdate, onNotice);
        try
        {
            m_Session.Send("GC_XingYuData_Ret {\"GroupId\":1,\"MenPiaoRate\":200,\"CurRacingProgress\":40,\"CurRacingRank\":7,\"MenPiaoNum\":5,\"UserScore\":900,\"SuccessIdList\":[1,2,5,99],\"HasMenPiaoReward\":true}", () => fired.Count == 2);
            Assert.Equal((200, 40, 7, 5, 900), (Racing.MenPiaoRate, Racing.CurRacingProgress, Racing.CurRacingRank, Racing.MenPiaoNum, Racing.UserScore));
            Assert.Equal((8, 4), (Racing.GetStarCountByGroup(), Racing.SuccessIdCount));
            Assert.Equal((1, 1, 1, 0), (Racing.GetSuccessStarNumByType(6), Racing.GetSuccessStarNumByType(2), Racing.GetSuccessStarNumByType(-1), Racing.GetSuccessStarNumByType(3)));
            Assert.True(GameManager.gameManager.PlayerDataPool.ShenYuData.RacingMenPiaoRewardRedPoint());

            m_Session.Send("GC_UpdateXingYuData_Ret {\"CurRacingRank\":3,\"SuccessIdList\":[4,5]}", () => fired.Count == 4);
            Assert.Equal((40, 3, 900), (Racing.CurRacingProgress, Racing.CurRacingRank, Racing.UserScore));
            Assert.Equal(new[] { 1, 2, 5, 99, 4 }, Racing.SuccessIdList);

            m_Session.Send("GC_XingYuRank_Ret {\"XingYuRankType\":2,\"ServerRankData\":[{\"RankId\":1},{\"RankId\":2}],\"MyServerRankData\":{\"RankId\":2}}", () => fired.Count == 5);
            m_Session.Send("GC_XingYuRank_Ret {\"XingYuRankType\":3,\"UserRankData\":[{\"RankId\":1}],\"MyUserRankData\":{\"RankId\":9}}", () => fired.Count == 6);
            Assert.Equal((2, 2, 1, 9), (Racing.ServerRankData.Count, Racing.MyServerRankData.RankId, Racing.UserRankData.Count, Racing.MyUserRankData.RankId));

            m_Session.Send("GC_XingYuJiJie_Ret {\"JiJieInfo\":{}}", () => fired.Count == 7);
            Assert.NotNull(Racing.JiJieInfo);
            m_Session.Send("GC_StarCraftOccupyNotice_Ret {\"StarCraftOccupyList\":[3,4]}", () => fired.Count == 8);
            Assert.Equal(new[] { "Data", "RedPoint", "Data", "RedPoint", "Rank", "Rank", "Data", "Notice 3,4" }, fired);
        }
        finally
        {
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateXingYuData, onData);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenYuRedPoint, onRedPoint);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateXingYuRankData, onRank);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_StarCraftOccupyNoticeUpdate, onNotice);
        }
    }

    [Fact]
    public void FlipRewardOpensTheEntrancePanelOrFiresInARewardScene()
    {
        var data = GameManager.gameManager.PlayerDataPool;
        int flips = 0;
        Action onFlip = () => flips++;
        CEventManager.Instance.RegisterEvent(EEventType.Event_XingYuFanPaiAfterClick, onFlip);
        int scene = GameManager.gameManager.RunningScene;
        try
        {
            var log = StartTests.WithLog(() => m_Session.Send("GC_XingYuReward_Ret {\"RewardType\":4,\"Items\":[7],\"ItemNums\":[2],\"CopyItems\":[8],\"CopyItemNums\":[3]}", () => data.XingYuCopySceneItemIDList.Count == 1));
            Assert.Equal((7, 2, 3), (data.XingYuFanPaiItemIDList[0], data.XingYuFanPaiItemNumList[0], data.XingYuCopySceneItemNumList[0]));
            Assert.Equal(0, flips);
            Assert.Contains("ShowUI: no UI " + UIInfo.XingYuRacingEntranceBtnPanel, log);

            GameManager.gameManager.RunningScene = (int)StageScenario.StageShenYuRacingSkyReward;
            m_Session.Send("GC_XingYuReward_Ret {\"RewardType\":4,\"Items\":[9],\"ItemNums\":[1]}", () => flips == 1);
            Assert.Equal(9, data.XingYuFanPaiItemIDList[0]);
            Assert.Equal(8, data.XingYuCopySceneItemIDList[0]);
        }
        finally
        {
            GameManager.gameManager.RunningScene = scene;
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_XingYuFanPaiAfterClick, onFlip);
        }
    }
}
