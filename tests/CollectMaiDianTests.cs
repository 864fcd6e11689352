/*
 * Drives the collect-suit and MaiDian suit server messages through GameSession.Send, then checks
 * the player data they fill and the events they fire, recorded by Listen into Fired in firing
 * order. The other tests build widgets from prefabs (SuitItem, MaiDianStarSoulHeadInfo) and check
 * their labels and the objects shown. They also call GuiZeLingYuData's visibility and red-point
 * checks against the player level, the server open date and the backpack. Bag, Suit and HeadInfo
 * set up backpack items, suit records and head-info objects. xUnit makes a new instance for each
 * test, so each test starts from a game freshly booted by the GameSession constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;
using Xunit;

// the collect-suit and MaiDian suit handlers through the handler table, their data and widgets
public class CollectMaiDianTests : GameSession
{
    [Fact]
    public void CollectMessagesStoreTheCollectionAndFireTheirEvents()
    {
        // Fired records each name without its "Event_" prefix, so the asserts compare short names
        // such as "EquipCollectUpdate".
        Listen(EEventType.Event_EquipCollectUpdate, EEventType.Event_CollectSuitJiHuo);
        // The full collection message fills the list but fires neither listened event, as the
        // empty Fired shows.
        Send("GC_UserCollectData {\"CollectData\":{\"EquipCollectData\":[{\"JieLevel\":1},{\"JieLevel\":2}]}}");
        Assert.Equal(new[] { 1, 2 }, Data.EquipCollData.EquipCollectList.ConvertAll(u => u.JieLevel));
        Assert.Empty(Fired);

        // Activating JieLevel 2 makes the current unit the very object at index 1 of the list
        // (Assert.Same checks reference, not value), and fires one update event.
        Send("GC_CollectActivate_Ret {\"CollectInfo\":{\"JieLevel\":2}}");
        Assert.Same(Data.EquipCollData.CurentColletUnit, Data.EquipCollData.EquipCollectList[1]);
        Assert.Equal(new[] { "EquipCollectUpdate" }, Fired);

        // Two records come out for three messages: the second message for BaseID 5 (SuitID 501)
        // leaves a single entry for that base. Fired[3] is the fourth entry, so these three
        // messages fire at least three events between them.
        Send("GC_ActiveSuit_Ret {\"Data\":{\"BaseID\":5,\"SuitID\":-1}}");
        Send("GC_ActiveSuit_Ret {\"Data\":{\"BaseID\":5,\"SuitID\":501}}");
        Send("GC_ActiveSuit_Ret {\"Data\":{\"BaseID\":6,\"SuitID\":601}}");
        Assert.Equal(new[] { 501, 601 }, Data.CollectSuitData.Suits.ConvertAll(s => s.SuitID));
        Assert.Equal("CollectSuitJiHuo", Fired[3]);
    }

    [Fact]
    public void MaiDianSuitsReachTheirSystemsData()
    {
        // EnterScene returns the main player of scene class 2; the later asserts read its effect
        // suit ids.
        var player = StartTests.EnterScene(Server, "\"sceneclass\":2");
        player.IsFlying = true;
        Listen(EEventType.Event_UpdateGZLYPanel, EEventType.Event_UpdateGZLYActivate, EEventType.Event_GZLYPlayEffect,
            EEventType.Event_UpdateLongHunPanel, EEventType.Event_UpdateLongHunActivate, EEventType.Event_MaiDianStarSoulMessageRet);

        // MaiDian 1 routes to GuiZeLingYuData: Action 3 sets the current suit from ActiveSuit,
        // stores the suit's level and fires panel, activate and effect events in that order.
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":1,\"Action\":3,\"Data\":{\"ActiveSuit\":[601001],\"Suits\":[{\"Id\":601001,\"Level\":1}]}}");
        Assert.Equal(601001, Data.GuiZeLingYuData.CurSuitId);
        Assert.Equal(1, Data.GuiZeLingYuData.GetSuitUnit(601001).Level);
        Assert.Equal(new[] { "UpdateGZLYPanel", "UpdateGZLYActivate", "GZLYPlayEffect" }, Fired);
        // Action 5 puts the active suit on the player as its effect suit; Action 4 then changes it
        // to 601002 while OldSuitId keeps the previous 601001.
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":1,\"Action\":5,\"Data\":{\"ActiveSuit\":[601001]}}");
        Assert.Equal(601001, player.GZLYEffectSuitId);
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":1,\"Action\":4,\"Data\":{\"ActiveSuit\":[601002]}}");
        Assert.Equal(601002, player.GZLYEffectSuitId);
        Assert.Equal(601001, Data.GuiZeLingYuData.OldSuitId);

        // The star-soul character and its head info are set before the MaiDian 2 messages, so the
        // Action 5 handling has an object and a board to hide.
        var jade = new GameObject("Jade");
        player.MaiDianStarSoulObj = ComponentFactory.Inst.CheckAndCreateComponent<Obj_Character>(jade);
        player.MaiDianStarSoulObj.HeadInfo = ComponentFactory.Inst.CheckAndCreateComponent<MaiDianStarSoulHeadInfo>(HeadInfo());
        player.ShowMaiDianStarSoulId.AddRange(new[] { 3, 0 });
        // Cleared so the count below covers only the three star-soul messages.
        Fired.Clear();
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":2,\"Action\":1,\"Data\":{\"ActiveSuit\":[7],\"Suits\":[{\"Id\":7,\"Level\":1}]}}");
        // Action 2 raises suit 7 to level 2 and adds suit 8, whose missing Level reads as 0,
        // giving levels [2, 0].
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":2,\"Action\":2,\"Data\":{\"Suits\":[{\"Id\":7,\"Level\":2},{\"Id\":8}]}}");
        Assert.Equal(new[] { 2, 0 }, Data.MaiDianStarSoulPanelData.SuitList.ConvertAll(s => s.Level));
        // Action 5 replaces the active list with [8], deactivates the Jade object and hides the
        // board (m_lstGameObj[0]) of its head info.
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":2,\"Action\":5,\"Data\":{\"ActiveSuit\":[8]}}");
        Assert.Equal(new[] { 8 }, Data.MaiDianStarSoulPanelData.ActiveList);
        Assert.False(jade.activeSelf);
        Assert.False(player.MaiDianStarSoulObj.HeadInfo.GetAttrList().m_lstGameObj[0].activeSelf);
        // Across the three star-soul messages, the event fires three times, each with arguments.
        Assert.Equal(3, Fired.FindAll(e => e.StartsWith("MaiDianStarSoulMessageRet(")).Count);

        Fired.Clear();
        // MaiDian 3 routes to LongHunData: Action 2 sets the current suit and fires the panel and
        // activate events only.
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":3,\"Action\":2,\"Data\":{\"ActiveSuit\":[9001]}}");
        Assert.Equal(9001, Data.LongHunData.CurSuitId);
        Assert.Equal(new[] { "UpdateLongHunPanel", "UpdateLongHunActivate" }, Fired);
    }

    /// <summary>
    /// Each call instantiates a new copy of the prefab, so every test gets its own head-info
    /// object.
    /// </summary>
    static GameObject HeadInfo()
    {
        return UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/HeadInfo/MaiDianStarSoulHeadInfo"));
    }

    [Fact]
    public void StarSoulHeadInfoShowsNameAndOwnerAndHidesTheBoard()
    {
        var info = ComponentFactory.Inst.CheckAndCreateComponent<MaiDianStarSoulHeadInfo>(HeadInfo());
        info.InitHeadInfo("Jade", "Tom", true);
        var attr = info.GetAttrList();
        Assert.Equal("Jade", attr.m_lstLabel[0].text);
        // The second label shows the owner's name followed by a fixed suffix; the first shows the
        // given name as is.
        Assert.Equal("Tom的魂玉", attr.m_lstLabel[1].text);
        var board = attr.m_lstGameObj[0];
        info.ShowHeadInfo(false);
        Assert.False(board.activeSelf);
        info.ShowHeadInfo(true);
        Assert.True(board.activeSelf);
        // ShowHeadInfo(true) does not force the board on: a board already off before the hide
        // stays off after the show.
        board.SetActive(false);
        info.ShowHeadInfo(false);
        info.ShowHeadInfo(true);
        Assert.False(board.activeSelf);
    }

    /// <summary>
    /// Arguments are read in (item id, count) pairs, so the count must be even. Each pair appends a
    /// new CItem, even for an item id already in the bag.
    /// </summary>
    void Bag(params int[] itemIdAndCount)
    {
        for (int i = 0; i < itemIdAndCount.Length; i += 2)
        {
            Data.BackPack.GetList().Add(new CItem { ItemId = itemIdAndCount[i], ItemCount = itemIdAndCount[i + 1] });
        }
    }

    [Fact]
    public void SuitItemShowsItsUnlockedPiecesAndTheNextRewardsRedPoint()
    {
        // MenPai is set before the prefab is built and the row initialised.
        Data.AttrData.MenPai = 20;
        var go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/UI/CollectSuit/SuitItem"));
        var item = ComponentFactory.Inst.CheckAndCreateComponent<SuitItem>(go);
        var attr = item.GetAttrList();
        var row = DataInstance<Tab_TaoZhuangBase>.Instance.GetDataById(5);
        item.Init(row);
        // With an empty bag the row shows 0 of its 7 pieces, and object 1 is shown.
        Assert.Equal("（0/7）", attr.m_lstLabel[1].text);
        Assert.True(attr.m_lstGameObj[1].activeSelf);

        // Three items go into the bag, yet the count below reads 2/7, so not every bag item counts
        // as a piece of row 5.
        Bag(30101, 1, 30202, 1, 30201, 1);
        // A record for BaseID 5 with SuitID -1 turns on object 0, hides object 1 and shows the red
        // point (object 4).
        Data.CollectSuitData.Suits.Add(new WELTATROWuShuangSuit { BaseID = 5, SuitID = -1 });
        item.Init(row);
        item.CheckRedPoint();
        Assert.Equal("青云套装", attr.m_lstLabel[0].text);
        Assert.Equal("（2/7）", attr.m_lstLabel[1].text);
        Assert.True(attr.m_lstGameObj[0].activeSelf);
        Assert.False(attr.m_lstGameObj[1].activeSelf);
        Assert.True(attr.m_lstGameObj[4].activeSelf);

        // The stored record is changed in place without a message; CheckRedPoint reads it again
        // and hides the red point once SuitID is 501.
        Data.CollectSuitData.Suits[0].SuitID = 501;
        item.CheckRedPoint();
        Assert.False(attr.m_lstGameObj[4].activeSelf);
    }

    [Fact]
    public void GuiZeLingYuSuitShowsByBagLevelOrOpenServerDays()
    {
        var data = Data.GuiZeLingYuData;
        // ServerCfg belongs to the shared GameManager, so its open date is saved here and restored
        // in finally.
        var cfg = GameManager.gameManager.ServerCfg;
        var oldOpen = cfg.ServerOpenDate;
        try
        {
            Data.AttrData.Level = 50;
            cfg.ServerOpenDate = DateTime.Now.AddDays(-1);
            // At level 50 with the server open one day, neither suit shows; four days are enough
            // for 601001.
            Assert.False(data.IsSuitCanShow(601001));
            Assert.False(data.IsSuitCanShow(601002));
            cfg.ServerOpenDate = DateTime.Now.AddDays(-4);
            Assert.True(data.IsSuitCanShow(601001));
            Data.AttrData.Level = 49;
            // Level 49 hides 601001. After Init stores a suit record for 601001, it shows again at
            // the same level.
            Assert.False(data.IsSuitCanShow(601001));
            data.Init(new List<int>(), new List<WELTATROMaiDianSuit> { Suit(601001, 0, 0, 1) });
            Assert.True(data.IsSuitCanShow(601001));

            // 601002 stays hidden at 6.5 days open and shows at 7.5 days.
            cfg.ServerOpenDate = DateTime.Now.AddDays(-6.5);
            Assert.False(data.IsSuitCanShow(601002));
            cfg.ServerOpenDate = DateTime.Now.AddDays(-7.5);
            Assert.True(data.IsSuitCanShow(601002));

            cfg.ServerOpenDate = DateTime.Now;
            // With the server opened just now, item 9002 in the bag is enough to show 601001. Suit
            // 701001 and id 1 still do not show.
            Bag(9002, 1);
            Assert.True(data.IsSuitCanShow(601001));
            Assert.False(data.IsSuitCanShow(701001));
            Assert.False(data.IsSuitCanShow(1));
        }
        finally
        {
            cfg.ServerOpenDate = oldOpen;
        }
    }

    /// <summary>
    /// Part ids come from the index alone, whatever the suit id: Suit(601001, 0, 2, 1) gets part
    /// 60100110 at level 2 and part 60100120 at level 1.
    /// </summary>
    static WELTATROMaiDianSuit Suit(int id, int level, params int[] partLevels)
    {
        var suit = new WELTATROMaiDianSuit { Id = id, Level = level };
        for (int i = 0; i < partLevels.Length; i++)
        {
            suit.Parts.Add(new WELTATROMaiDianPart { Id = 60100110 + i * 10, Level = partLevels[i] });
        }
        return suit;
    }

    [Fact]
    public void GuiZeLingYuRedPointsFollowTheBagAndThePartLevels()
    {
        var data = Data.GuiZeLingYuData;
        // Init replaces the stored suits: here suit level 0 with parts at levels 1 and 0, and an
        // empty bag, so no red point.
        data.Init(new List<int>(), new List<WELTATROMaiDianSuit> { Suit(601001, 0, 1, 0) });
        Assert.False(data.CanShowGuiZeLingYuRedPoint());
        Bag(9001, 1);
        Assert.False(data.CanShowPartUnitLvUpRedPoint(601001, 60100110));
        // Two one-count entries of item 9001 allow the part upgrade where one did not. That lights
        // both the part red point and the overall red point, but not the suit-activation one.
        Bag(9001, 1);
        Assert.True(data.CanShowPartUnitLvUpRedPoint(601001, 60100110));
        Assert.True(data.CanShowGuiZeLingYuRedPoint());
        Assert.False(data.CanShowSuitUnitActiveRedPoint(601001));

        // With parts at levels 2 and 1, the two 9001 items no longer upgrade part 60100110, and
        // the suit's activation red point lights instead.
        data.Init(new List<int>(), new List<WELTATROMaiDianSuit> { Suit(601001, 0, 2, 1) });
        Assert.False(data.CanShowPartUnitLvUpRedPoint(601001, 60100110));
        Assert.True(data.CanShowSuitUnitActiveRedPoint(601001));
        data.Init(new List<int>(), new List<WELTATROMaiDianSuit> { Suit(601001, 1, 2, 1) });
        Assert.False(data.CanShowSuitUnitRedPoint(601001));
        Assert.False(data.CanShowSuitUnitRedPoint(601002));

        Assert.False(data.CanLevelUp(601001));
        // Two of item 60100110, the same id as the first part, let suit 601001 level up and light
        // its red point.
        Bag(60100110, 2);
        Assert.True(data.CanLevelUp(601001));
        Assert.True(data.CanShowSuitUnitRedPoint(601001));
    }
}
