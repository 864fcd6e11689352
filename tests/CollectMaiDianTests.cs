using System;
using System.Collections.Generic;
using System.IO;
using Games.LogicObj;
using Shark;
using UnityEngine;
using Xunit;

// the collect-suit and MaiDian suit handlers through the handler table, their data and widgets
public class CollectMaiDianTests : IDisposable
{
    readonly GameManager m_OldManager = GameManager.gameManager;
    readonly PlayerData m_OldData;
    readonly Obj_MainPlayer m_OldPlayer = Singleton<ObjManager>.Instance.MainPlayer;
    readonly List<string> m_Fired = new List<string>();
    readonly List<Action> m_Unregister = new List<Action>();
    GameServer.Server m_Server;

    public CollectMaiDianTests()
    {
        if (GameManager.gameManager == null)
        {
            new GameManager().Awake();
        }
        m_OldData = GameManager.gameManager.PlayerDataPool;
        GameManager.gameManager.PlayerDataPool = new PlayerData();
    }

    public void Dispose()
    {
        m_Unregister.ForEach(a => a());
        if (m_Server != null)
        {
            m_Server.Execute("quit");
        }
        Singleton<ObjManager>.Instance.MainPlayer = m_OldPlayer;
        GameManager.gameManager.PlayerDataPool = m_OldData;
        GameManager.gameManager = m_OldManager;
    }

    PlayerData Data
    {
        get { return GameManager.gameManager.PlayerDataPool; }
    }

    void Listen(params EEventType[] types)
    {
        foreach (var type in types)
        {
            Action onFire = () => m_Fired.Add(type.ToString());
            CEventManager.Instance.RegisterEvent(type, onFire);
            m_Unregister.Add(() => CEventManager.Instance.UnRegisterEvent(type, onFire));
        }
    }

    // the server stand-in sends the message; frames run until it is handled
    void Send(string line, Func<bool> handled)
    {
        if (m_Server == null)
        {
            m_Server = NetworkTests.Connect(new StringWriter());
        }
        m_Server.Execute("send " + line);
        NetworkTests.Until(handled);
    }

    [Fact]
    public void CollectMessagesStoreTheCollectionAndFireTheirEvents()
    {
        Listen(EEventType.Event_EquipCollectUpdate, EEventType.Event_CollectSuitJiHuo);
        Send("GC_UserCollectData {\"CollectData\":{\"EquipCollectData\":[{\"JieLevel\":1},{\"JieLevel\":2}]}}", () => Data.EquipCollData.EquipCollectUserData != null);
        Assert.Equal(new[] { 1, 2 }, Data.EquipCollData.EquipCollectList.ConvertAll(u => u.JieLevel));
        Assert.Empty(m_Fired);

        Send("GC_CollectActivate_Ret {\"CollectInfo\":{\"JieLevel\":2}}", () => m_Fired.Count == 1);
        Assert.Same(Data.EquipCollData.CurentColletUnit, Data.EquipCollData.EquipCollectList[1]);
        Assert.Equal("Event_EquipCollectUpdate", m_Fired[0]);

        Send("GC_ActiveSuit_Ret {\"Data\":{\"BaseID\":5,\"SuitID\":-1}}", () => m_Fired.Count == 2);
        Send("GC_ActiveSuit_Ret {\"Data\":{\"BaseID\":5,\"SuitID\":501}}", () => m_Fired.Count == 3);
        Send("GC_ActiveSuit_Ret {\"Data\":{\"BaseID\":6,\"SuitID\":601}}", () => m_Fired.Count == 4);
        Assert.Equal(new[] { 501, 601 }, Data.CollectSuitData.Suits.ConvertAll(s => s.SuitID));
        Assert.Equal("Event_CollectSuitJiHuo", m_Fired[3]);
    }

    [Fact]
    public void MaiDianSuitsReachTheirSystemsData()
    {
        var player = new Obj_MainPlayer { IsFlying = true };
        Singleton<ObjManager>.Instance.MainPlayer = player;
        Listen(EEventType.Event_UpdateGZLYPanel, EEventType.Event_UpdateGZLYActivate, EEventType.Event_GZLYPlayEffect,
            EEventType.Event_UpdateLongHunPanel, EEventType.Event_UpdateLongHunActivate);
        var starSoulMessages = new List<GC_MaiDianSuit_Ret>();
        Action<GC_MaiDianSuit_Ret> onStarSoul = starSoulMessages.Add;
        CEventManager.Instance.RegisterEvent(EEventType.Event_MaiDianStarSoulMessageRet, onStarSoul);
        m_Unregister.Add(() => CEventManager.Instance.UnRegisterEvent(EEventType.Event_MaiDianStarSoulMessageRet, onStarSoul));

        Send("GC_MaiDianSuit_Ret {\"MaiDian\":1,\"Action\":3,\"Data\":{\"ActiveSuit\":[601001],\"Suits\":[{\"Id\":601001,\"Level\":1}]}}", () => m_Fired.Count == 3);
        Assert.Equal(601001, Data.GuiZeLingYuData.CurSuitId);
        Assert.Equal(1, Data.GuiZeLingYuData.GetSuitUnit(601001).Level);
        Assert.Equal(new[] { "Event_UpdateGZLYPanel", "Event_UpdateGZLYActivate", "Event_GZLYPlayEffect" }, m_Fired);
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":1,\"Action\":5,\"Data\":{\"ActiveSuit\":[601001]}}", () => m_Fired.Count == 4);
        Assert.Equal(601001, player.GZLYEffectSuitId);
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":1,\"Action\":4,\"Data\":{\"ActiveSuit\":[601002]}}", () => m_Fired.Count == 5);
        Assert.Equal(601002, player.GZLYEffectSuitId);
        Assert.Equal(601001, Data.GuiZeLingYuData.OldSuitId);

        var jade = new GameObject("Jade");
        player.MaiDianStarSoulObj = ComponentFactory.Inst.CheckAndCreateComponent<Obj_Character>(jade);
        player.MaiDianStarSoulObj.HeadInfo = ComponentFactory.Inst.CheckAndCreateComponent<MaiDianStarSoulHeadInfo>(HeadInfo());
        player.ShowMaiDianStarSoulId.AddRange(new[] { 3, 0 });
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":2,\"Action\":1,\"Data\":{\"ActiveSuit\":[7],\"Suits\":[{\"Id\":7,\"Level\":1}]}}", () => starSoulMessages.Count == 1);
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":2,\"Action\":2,\"Data\":{\"Suits\":[{\"Id\":7,\"Level\":2},{\"Id\":8}]}}", () => starSoulMessages.Count == 2);
        Assert.Equal(new[] { 2, 0 }, Data.MaiDianStarSoulPanelData.SuitList.ConvertAll(s => s.Level));
        Send("GC_MaiDianSuit_Ret {\"MaiDian\":2,\"Action\":5,\"Data\":{\"ActiveSuit\":[8]}}", () => starSoulMessages.Count == 3);
        Assert.Equal(new[] { 8 }, Data.MaiDianStarSoulPanelData.ActiveList);
        Assert.False(jade.activeSelf);
        Assert.False(player.MaiDianStarSoulObj.HeadInfo.GetAttrList().m_lstGameObj[0].activeSelf);
        Assert.Equal(2, starSoulMessages[2].MaiDian);

        Send("GC_MaiDianSuit_Ret {\"MaiDian\":3,\"Action\":2,\"Data\":{\"ActiveSuit\":[9001]}}", () => m_Fired.Count == 7);
        Assert.Equal(9001, Data.LongHunData.CurSuitId);
        Assert.Equal(new[] { "Event_UpdateLongHunPanel", "Event_UpdateLongHunActivate" }, m_Fired.GetRange(5, 2));
    }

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
        Assert.Equal("Tom的魂玉", attr.m_lstLabel[1].text);
        var board = attr.m_lstGameObj[0];
        info.ShowHeadInfo(false);
        Assert.False(board.activeSelf);
        info.ShowHeadInfo(true);
        Assert.True(board.activeSelf);
        board.SetActive(false);
        info.ShowHeadInfo(false);
        info.ShowHeadInfo(true);
        Assert.False(board.activeSelf);
    }
}
