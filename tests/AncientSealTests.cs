/*
 * Feeds ancient seal shop and treasure hunt replies into the game. It then checks the hunt data in
 * the player data pool, the listened events and the asks the client sends back. Where Send takes a
 * second argument, that is the condition waited for before the test goes on.
 */
using Shark;
using Xunit;

public class AncientSealTests : GameSession
{
    [Fact]
    public void ShopBuysAndTheHuntSyncs()
    {
        var hunt = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList;
        Listen(EEventType.Event_GC_BuyAncientSealShop, EEventType.Event_GC_RewardAncientSeal, EEventType.Event_AcTreasHuntSetRedItemShow,
            EEventType.Event_AcTreasHuntCheckAndAddShowHunt, EEventType.Event_GC_BuyAncientSealShopCostItem, EEventType.Event_AcTreasHuntCheckIsExitPoint,
            EEventType.Event_AcTreasHuntReset);
        Send("GC_AncientSealShopData {\"AncientSealShopData\":[{\"TabId\":11},{\"TabId\":12}],\"ShopEndTime\":900}", () => hunt.ShopEndTime == 900);
        Assert.Equal(new[] { 11, 12 }, hunt.ShopItems.Keys);
        Send("GC_BuyAncientSealShop {\"Status\":1,\"BuyShopData\":{\"TabId\":13}}");
        // Status 1 for tab 13 adds nothing, while status 0 for tab 14 adds the tab. The two buy
        // events are expected once, carrying 14. The tip left shown is client string 3117.
        Send("GC_BuyAncientSealShop {\"Status\":0,\"BuyShopData\":{\"TabId\":14}}", () => Fired.Count == 2);
        Assert.Equal(new[] { "GC_BuyAncientSealShop(14)", "GC_BuyAncientSealShopCostItem" }, Fired);
        Assert.Equal(new[] { 11, 12, 14 }, hunt.ShopItems.Keys);
        Assert.Equal(StrDictionary.GetClientDictionaryString(3117), Tip);

        Fired.Clear();
        hunt.CurSelectedIndex = 2;
        hunt.IsReset = true;
        // Opening the search sets UserLevel 3, resets the selected index to -1 and clears IsReset.
        // Of the two units, only 102, at level 2, fires CheckAndAddShowHunt, with True.
        Send("GC_OpenSearchAncientSealUI {\"AncientSealData\":{\"UserLevel\":3,\"AncientSealUnits\":[{\"TreasureLevel\":1,\"TreasureId\":101},{\"TreasureLevel\":2,\"TreasureId\":102}]}}", () => Fired.Contains("AcTreasHuntReset"));
        Assert.Equal(new[] { "AcTreasHuntCheckAndAddShowHunt(102,True)", "AcTreasHuntReset" }, Fired);
        Assert.Equal((3, -1, false), (hunt.UserLevel, hunt.CurSelectedIndex, hunt.IsReset));

        Fired.Clear();
        Send("GC_RewardAncientSeal {\"AncientSealUnit\":{\"TreasureLevel\":3,\"TreasureId\":103}}", () => Fired.Count == 2);
        // After the reward and the next-level search, 201 stands first where 101 was, followed by
        // 102 and the rewarded 103.
        Send("GC_SearchAncientSeal {\"AncientSealUnit\":{\"TreasureLevel\":1,\"TreasureId\":201},\"IsNextLevl\":true}", () => Fired.Contains("AcTreasHuntCheckIsExitPoint"));
        Assert.Equal(new[] { "GC_RewardAncientSeal(103)", "AcTreasHuntSetRedItemShow(103)", "AcTreasHuntCheckAndAddShowHunt(201,False)", "GC_RewardAncientSeal(201)", "AcTreasHuntSetRedItemShow(201)", "AcTreasHuntCheckIsExitPoint" }, Fired);
        Assert.Equal(new[] { 201, 102, 103 }, hunt.HuntUnits.ConvertAll(u => u.TreasureId));
        Assert.Equal(StrDictionary.GetClientDictionaryString(2120027), Tip);
        Assert.Equal("{}", Recv("CG_OpenSearchAncientSealUI"));
    }

    [Fact]
    public void SendHelpersSendTheirAsks()
    {
        CG_BuyAncientSealShop_RetHandler.Execute(11, 2);
        Assert.Equal("{\"TabId\":11,\"BuyCount\":2}", Recv("CG_BuyAncientSealShop"));
        CG_SearchAncientSeal_RetHandler.Execute(3, 1);
        Assert.Equal("{\"SearchLevel\":3,\"SearchType\":1}", Recv("CG_SearchAncientSeal"));
        CG_RewardAncientSeal_RetHandler.Execute(101, 3);
        Assert.Equal("{\"RewardPoint\":101,\"RewardLevel\":3}", Recv("CG_RewardAncientSeal"));
    }
}
