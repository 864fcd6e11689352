/*
 * Calls the manager's red-point and tip checks directly after writing player data, mission data
 * and flags, with no screen shown. MD writes straight into the mission data map, and Data is the
 * player data pool from the session base. Within each test the values are raised step by step, so
 * each assert depends on the writes before it.
 */
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Shark;
using Xunit;

// the red-point rules of UpAndRedPointManager, each read from the player's data and the shipped tables
public class RedPointTests : GameSession
{
    /// <summary>
    /// Reads the manager from GameManager on each access.
    /// </summary>
    static UpAndRedPointManager Red
    {
        get { return GameManager.gameManager.UpAndRedPointManager; }
    }

    /// <summary>
    /// Used for named ids and for raw casts such as 7001, 5001 and 6001.
    /// </summary>
    static void MD(EMissionDataId id, int value)
    {
        GameManager.gameManager.MissionManager.Missions.MissionData[id] = value;
    }

    [Fact]
    public void BaiWanPacketsAreLitWhenReachedAndNotClaimed()
    {
        // Level 29 lights nothing and level 30 does, so the first level packet opens at 30.
        // Claiming index 1 turns it off again.
        Data.AttrData.Level = 29;
        Assert.False(Red.BaiWanHaoLiRedPoint());
        Data.AttrData.Level = 30;
        Assert.True(Red.BaiWanHaoLiRedPoint());
        Data.BaiWanHaoLiRewardList.Add(1);
        Assert.False(Red.BaiWanHaoLiRedPoint());
        // Three login days light the day packet, and claiming index 3 turns it off.
        MD(EMissionDataId.EMD_TotalLoginDays, 3);
        Assert.True(Red.BaiWanHaoLiRedPoint());
        Data.BaiWanHaoLiRewardList.Add(3);
        Assert.False(Red.BaiWanHaoLiRedPoint());
    }

    [Fact]
    public void FirstRechargeStagesFollowTheRechargeTheDaysAndTheClaimedBits()
    {
        // The recharge time is now and no recharge money is recorded, so nothing is lit.
        Data.FirstRechargeTime = ServerTimeHelper.GetCurDateTime().Ticks;
        Assert.False(Red.NewFirstRedPoint());
        // A recharge total of 600 lights the first stage, and no tip is shown yet.
        MD(EMissionDataId.EMD_TotalRMBRechargeMoney, 600);
        Assert.True(Red.NewFirstRedPoint());
        Assert.True(Red.CheckShouChongRedPoint());
        Assert.False(Red.CanShowGetTip());
        Assert.False(Red.FirstRechargeHasAllBuyAndGet());

        // the first day's stage claimed: the next ones wait for their days, the tip says to come back
        MD((EMissionDataId)7001, 1 << 1);
        // Bit 1 of data 7001 marks the first stage as claimed; bits 2 and 3, set below, are the
        // later stages.
        Assert.False(Red.NewFirstRedPoint());
        Assert.False(Red.CheckShouChongRedPoint());
        Assert.False(Red.CanGetSCActPrize(101));
        Assert.True(Red.CanShowGetTip());
        // Setting the recharge time to 23:00 on the last day of the previous year lights the point
        // again and allows prize 101.
        Data.FirstRechargeTime = new DateTime(ServerTimeHelper.GetCurDateTime().Year - 1, 12, 31, 23, 0, 0).Ticks;
        Assert.True(Red.NewFirstRedPoint());
        Assert.True(Red.CanGetSCActPrize(101));

        MD((EMissionDataId)7001, (1 << 1) | (1 << 2) | (1 << 3));
        Assert.True(Red.FirstRechargeHasAllBuyAndGet());
    }

    [Fact]
    public void GiftsAndVipCardFollowPurchasesAndDailyClaims()
    {
        Assert.False(Red.HasBiChongAllBuyAndGet());
        // Data 5001 alone is not enough; EMD_ChongJiGiftAward must also be 1.
        MD((EMissionDataId)5001, 1);
        Assert.False(Red.HasBiChongAllBuyAndGet());
        MD(EMissionDataId.EMD_ChongJiGiftAward, 1);
        Assert.True(Red.HasBiChongAllBuyAndGet());

        Assert.False(Red.HasBuyVipCard());
        MD((EMissionDataId)6001, 1);
        Assert.True(Red.HasBuyVipCard());
        // With data 6001 cleared and the probation flag set, VIP level 1 does not count as bought
        // but level 2 does.
        MD((EMissionDataId)6001, 0);
        Data.VipLvl = 1;
        GameManager.gameManager.MissionManager.Missions.SetMissionFlagById(EMissionFlagId.EMF_VipProbationFlag, true);
        Assert.False(Red.HasBuyVipCard());
        Data.VipLvl = 2;
        Assert.True(Red.HasBuyVipCard());

        int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Daily);
        Data.AttrData.Level = 10;
        // The gift data packs the day as day * 100 + 1; with that day equal to today and the get
        // flag at 1, nothing is due.
        MD(EMissionDataId.EMD_VipDailyGiftNew, today * 100 + 1);
        MD(EMissionDataId.EMD_VipDailyGiftGetFlag, 1);
        Assert.False(Red.CanGetDaily());
        // A stored day one earlier than today makes the daily gift claimable again.
        MD(EMissionDataId.EMD_VipDailyGiftNew, (today - 1) * 100 + 1);
        Assert.True(Red.CanGetDaily());
    }

    [Fact]
    public void HuiJiIsLitWhenTheBagHoldsALevelOrAnActivation()
    {
        Data.HuiJiData.Add(new WELTATROGoldenBadgeData { Id = 2, Level = 3 });
        Data.BackPack.GetList().Add(new CItem { ItemId = 500, ItemCount = 5 });
        // A badge with id 2 at level 3 and 5 of item 500 stays unlit until the Hebi function bit
        // is opened.
        Assert.False(Red.CheckHuiJiRedPoint());
        Data.FunctionOpen.Add(1 << (int)EFunctionOpened.Hebi);
        Assert.True(Red.CheckHuiJiRedPoint());
        // Four of item 500 is not enough, and one of item 501 lights the point again.
        Data.BackPack.GetList()[0].ItemCount = 4;
        Assert.False(Red.CheckHuiJiRedPoint());
        Data.BackPack.GetList().Add(new CItem { ItemId = 501, ItemCount = 1 });
        Assert.True(Red.CheckHuiJiRedPoint());
    }

    [Fact]
    public void DrawsAreLitForUnclaimedRewardsWithinReach()
    {
        GameManager.gameManager.ServerCfg.DZGDrawActivityIndex = 1;
        // 150 draws with no reward id recorded light the draw point; recording reward 1 clears it.
        MD(EMissionDataId.EMD_RongYaoLotteryCount, 150);
        Assert.True(Red.CheckDZGDrawRed());
        MD(EMissionDataId.EMD_RongYaoLotteryGeRewardId, 1);
        Assert.False(Red.CheckDZGDrawRed());

        // A main player object is created on a new GameObject before MenPai is set and the check
        // runs.
        Singleton<ObjManager>.Instance.MainPlayer = ComponentFactory.Inst.CheckAndCreateComponent<Obj_MainPlayer>(new UnityEngine.GameObject("MainPlayer"));
        Data.AttrData.MenPai = 10;
        Assert.False(Red.GMHaoLiRedPoint());
        // Integral 3000 with reward 1 taken lights the point; taking reward 2 as well clears it.
        Data.GMHaoLiData = new GC_QianKunDuoBao { DuoBaoData = new WELTATROQianKunDuoBaoData { Integral = 3000 } };
        Data.GMHaoLiData.DuoBaoData.RewList.Add(1);
        Assert.True(Red.GMHaoLiRedPoint());
        Data.GMHaoLiData.DuoBaoData.RewList.Add(2);
        Assert.False(Red.GMHaoLiRedPoint());
    }

    [Fact]
    public void DestinyRedPointIsAddedAndRemovedWithTheBottomMenuEvent()
    {
        Listen(EEventType.Event_UpdateBottomMenuRedPoint);
        Data.DestinyData.GalaxyPoint = 1;
        Red.CheckDestinyRedPoint();
        // Without the Destiny function bit, the check fires no event.
        Assert.Empty(Fired);
        Data.FunctionOpen.Add(1 << (int)EFunctionOpened.Destiny);
        Red.CheckDestinyRedPoint();
        Assert.Equal(new List<ETopLeftRedPointType> { ETopLeftRedPointType.Type_DestinyUI }, Red.OtherRedPointList);
        Data.DestinyData.GalaxyPoint = 0;
        Red.CheckDestinyRedPoint();
        Assert.Empty(Red.OtherRedPointList);
        // Adding the type fired once and removing it fired again, two events in all.
        Assert.Equal(2, Fired.Count);
    }
}
