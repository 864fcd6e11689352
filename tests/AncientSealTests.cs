using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Xunit;
using static GameSession;

public class AncientSealTests : IClassFixture<GameSession>
{
    readonly GameSession m_Session;
    readonly List<string> m_Fired = new List<string>();
    readonly Action<int> m_OnBuy, m_OnReward, m_OnRedItem;
    readonly Action<int, bool> m_OnShowHunt;
    readonly Action m_OnCost, m_OnNextLevel, m_OnReset;

    public AncientSealTests(GameSession session)
    {
        m_Session = session;
        m_OnBuy = id => m_Fired.Add("Buy " + id);
        m_OnReward = id => m_Fired.Add("Reward " + id);
        m_OnRedItem = id => m_Fired.Add("RedItem " + id);
        m_OnShowHunt = (id, open) => m_Fired.Add("ShowHunt " + id + " " + open);
        m_OnCost = () => m_Fired.Add("Cost");
        m_OnNextLevel = () => m_Fired.Add("NextLevel");
        m_OnReset = () => m_Fired.Add("Reset");
    }

    void Register(bool on)
    {
        var events = CEventManager.Instance;
        Action<EEventType, Delegate> set = (type, handler) =>
        {
            if (handler is Action<int> a1) { if (on) events.RegisterEvent(type, a1); else events.UnRegisterEvent(type, a1); }
            else if (handler is Action<int, bool> a2) { if (on) events.RegisterEvent(type, a2); else events.UnRegisterEvent(type, a2); }
            else if (on) events.RegisterEvent(type, (Action)handler);
            else events.UnRegisterEvent(type, (Action)handler);
        };
        set(EEventType.Event_GC_BuyAncientSealShop, m_OnBuy);
        set(EEventType.Event_GC_RewardAncientSeal, m_OnReward);
        set(EEventType.Event_AcTreasHuntSetRedItemShow, m_OnRedItem);
        set(EEventType.Event_AcTreasHuntCheckAndAddShowHunt, m_OnShowHunt);
        set(EEventType.Event_GC_BuyAncientSealShopCostItem, m_OnCost);
        set(EEventType.Event_AcTreasHuntCheckIsExitPoint, m_OnNextLevel);
        set(EEventType.Event_AcTreasHuntReset, m_OnReset);
    }

    [Fact]
    public void ShopBuysAndTheHuntSyncs()
    {
        var hunt = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList;
        Register(true);
        try
        {
            m_Session.Send("GC_AncientSealShopData {\"AncientSealShopData\":[{\"TabId\":11},{\"TabId\":12}],\"ShopEndTime\":900}", () => hunt.ShopEndTime == 900);
            Assert.Equal(new[] { 11, 12 }, hunt.ShopItems.Keys);
            m_Session.Send("GC_BuyAncientSealShop {\"Status\":1,\"BuyShopData\":{\"TabId\":13}}", () => true);
            m_Session.Send("GC_BuyAncientSealShop {\"Status\":0,\"BuyShopData\":{\"TabId\":14}}", () => m_Fired.Count == 2);
            Assert.Equal(new[] { "Buy 14", "Cost" }, m_Fired);
            Assert.Equal(new[] { 11, 12, 14 }, hunt.ShopItems.Keys);
            Assert.Equal(StrDictionary.GetClientDictionaryString(3117), Tip);

            m_Fired.Clear();
            hunt.CurSelectedIndex = 2;
            hunt.IsReset = true;
            m_Session.Send("GC_OpenSearchAncientSealUI {\"AncientSealData\":{\"UserLevel\":3,\"AncientSealUnits\":[{\"TreasureLevel\":1,\"TreasureId\":101},{\"TreasureLevel\":2,\"TreasureId\":102}]}}", () => m_Fired.Contains("Reset"));
            Assert.Equal(new[] { "ShowHunt 102 True", "Reset" }, m_Fired);
            Assert.Equal((3, -1, false), (hunt.UserLevel, hunt.CurSelectedIndex, hunt.IsReset));

            m_Fired.Clear();
            m_Session.Send("GC_RewardAncientSeal {\"AncientSealUnit\":{\"TreasureLevel\":3,\"TreasureId\":103}}", () => m_Fired.Count == 2);
            m_Session.Send("GC_SearchAncientSeal {\"AncientSealUnit\":{\"TreasureLevel\":1,\"TreasureId\":201},\"IsNextLevl\":true}", () => m_Fired.Contains("NextLevel"));
            Assert.Equal(new[] { "Reward 103", "RedItem 103", "ShowHunt 201 False", "Reward 201", "RedItem 201", "NextLevel" }, m_Fired);
            Assert.Equal(new[] { 201, 102, 103 }, hunt.HuntUnits.ConvertAll(u => u.TreasureId));
            Assert.Equal(StrDictionary.GetClientDictionaryString(2120027), Tip);
            Assert.Equal("{}", m_Session.Recv("CG_OpenSearchAncientSealUI"));
        }
        finally
        {
            Register(false);
        }
    }

    [Fact]
    public void SendHelpersSendTheirAsks()
    {
        CG_BuyAncientSealShop_RetHandler.Execute(11, 2);
        Assert.Equal("{\"TabId\":11,\"BuyCount\":2}", m_Session.Recv("CG_BuyAncientSealShop"));
        CG_SearchAncientSeal_RetHandler.Execute(3, 1);
        Assert.Equal("{\"SearchLevel\":3,\"SearchType\":1}", m_Session.Recv("CG_SearchAncientSeal"));
        CG_RewardAncientSeal_RetHandler.Execute(101, 3);
        Assert.Equal("{\"RewardPoint\":101,\"RewardLevel\":3}", m_Session.Recv("CG_RewardAncientSeal"));
    }
}
