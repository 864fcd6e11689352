using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Shark;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnterSceneTests : IDisposable
{
    readonly GameServer.Server m_Server;
    readonly List<string> m_Fired = new List<string>();
    readonly List<int> m_Progress = new List<int>();
    readonly List<int> m_RankIds = new List<int>();
    readonly Action m_OnBegin, m_OnEnd, m_OnSceneEnd, m_OnMiniMap, m_OnHandled;
    readonly Action<int> m_OnProgress, m_OnRank;

    // the game started and connected to the server stand-in; the loading events recorded
    public EnterSceneTests()
    {
        m_Server = StartTests.BootAndConnect(new StringWriter());
        m_OnBegin = () => m_Fired.Add("LoadingBegin");
        m_OnEnd = () => m_Fired.Add("LoadingEnd");
        m_OnSceneEnd = () => m_Fired.Add("OnSceneLoadEnd");
        m_OnMiniMap = () => m_Fired.Add("MiniMapLogicInit");
        m_OnHandled = () => m_Fired.Add("Handled");
        m_OnProgress = p => m_Progress.Add(p);
        m_OnRank = id => m_RankIds.Add(id);
        CEventManager.Instance.RegisterEvent(EEventType.Event_LoadingBegin, m_OnBegin);
        CEventManager.Instance.RegisterEvent(EEventType.Event_LoadingEnd, m_OnEnd);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnSceneLoadEnd, m_OnSceneEnd);
        CEventManager.Instance.RegisterEvent(EEventType.Event_MiniMapLogicInit, m_OnMiniMap);
        CEventManager.Instance.RegisterEvent(EEventType.Event_EquipCollMainUIBtnUpdate, m_OnHandled);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetLoadingProgress, m_OnProgress);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenCSRankUI, m_OnRank);
    }

    public void Dispose()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LoadingBegin, m_OnBegin);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LoadingEnd, m_OnEnd);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnSceneLoadEnd, m_OnSceneEnd);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MiniMapLogicInit, m_OnMiniMap);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_EquipCollMainUIBtnUpdate, m_OnHandled);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetLoadingProgress, m_OnProgress);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenCSRankUI, m_OnRank);
        m_Server.Execute("quit");
    }

    // sends GC_ENTER_SCENE and runs frames until it is handled and messages are processed again
    void Enter(string fields)
    {
        m_Fired.Clear();
        m_Server.Execute("send GC_ENTER_SCENE {" + fields + "}");
        StartTests.RunUntil(() => m_Fired.Contains("Handled") && !LoadingWindow.IsLoading && NetworkSystem.Instance.CanProcessMsg);
    }

    [Fact]
    public void EnterSceneLoadsItBehindTheLoadingWindow()
    {
        m_Server.Execute("send GC_ENTER_SCENE {\"sceneclass\":2,\"sceneinst\":7,\"posX\":10,\"posY\":1.5,\"posZ\":-20}");
        StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoadingUI) != null);
        var data = GameManager.gameManager.PlayerDataPool;
        Assert.Equal((2, 7), (data.SceneClassID, data.SceneInstID));
        Assert.Equal(new Vector3(10, 1.5f, -20), data.EnterSceneCache.EnterScenePos);
        Assert.False(NetworkSystem.Instance.CanProcessMsg);
        Assert.Contains("LoadingUI/Content/HelpTip \"" + DataInstance<Tab_StrLoading>.Instance.GetDataById(206).Text + "\"", UIDriver.Dump());

        StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoadingUI) == null);
        Assert.Equal("ZhuCheng", SceneManager.GetActiveScene().name);
        Assert.Equal(2, GameManager.gameManager.RunningScene);
        Assert.Equal(new[] { "LoadingBegin", "Handled", "LoadingEnd", "OnSceneLoadEnd" }, m_Fired.FindAll(e => e != "MiniMapLogicInit"));
        Assert.True(m_Progress.Count > 5);
        Assert.Equal(m_Progress.Skip(1).OrderBy(p => p), m_Progress.Skip(1));
        Assert.Equal(100, m_Progress[m_Progress.Count - 1]);
        Assert.True(NetworkSystem.Instance.CanProcessMsg);
    }

    [Fact]
    public void AScenesLogicStartsWhenItIsEnteredAndTheMainPlayerStandsWhereTheServerSaid()
    {
        var logic = new List<string>();
        GfxMyEventHandler onStart = () => logic.Add("Start " + SceneManager.GetActiveScene().name), onDestroy = () => logic.Add("Destroy");
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.SceneLogicStart, onStart);
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.SceneLogicDestroy, onDestroy);
        try
        {
            var player = StartTests.EnterScene(m_Server, "\"sceneclass\":3,\"posX\":10,\"posZ\":20,\"mainplayerserverid\":77");
            Assert.Equal((77, new Vector3(10, 0, 20)), (player.ServerID, player.Position));
            Assert.Equal(11003, GameManager.gameManager.SoundManager.CurBGMusicId);

            Assert.Same(player, StartTests.EnterScene(m_Server, "\"sceneclass\":118,\"posX\":1,\"posZ\":2,\"mainplayerserverid\":78"));
            Assert.Equal(new[] { "Start YeWai", "Destroy", "Start PiaoMiao1" }, logic);
            Assert.Equal((78, new Vector3(1, 0, 2)), (player.ServerID, player.Position));
        }
        finally
        {
            GfxLogicBrige.GfxEventManager.UnRegisterEvent(GfxEventType.SceneLogicStart, onStart);
            GfxLogicBrige.GfxEventManager.UnRegisterEvent(GfxEventType.SceneLogicDestroy, onDestroy);
        }
    }

    [Fact]
    public void SameSceneAgainShowsTheMainScreenWithoutLoading()
    {
        Enter("\"sceneclass\":3,\"sceneinst\":1");
        Enter("\"sceneclass\":3,\"sceneinst\":2");
        Assert.Equal(new[] { "MiniMapLogicInit", "Handled" }, m_Fired);
        Assert.Equal(3, GameManager.gameManager.RunningScene);
        Assert.Equal(2, GameManager.gameManager.PlayerDataPool.SceneInstID);
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.LoadingUI));
    }

    [Fact]
    public void CopySceneIdAndHpAreKept()
    {
        Enter("\"sceneclass\":4,\"sceneinst\":1,\"CopySceneId\":1001,\"Hp\":500");
        Assert.Equal(1001, GameManager.gameManager.PlayerDataPool.CopySceneId);
        Assert.Equal(new[] { 1001, 1001 }, m_RankIds);
        Assert.Equal(500, GameManager.gameManager.PlayerDataPool.AttrData.CurHp);
        Assert.Equal("FuBen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SceneZeroRequestsTheLoginScreenAgain()
    {
        UIManager.CloseUI(UIInfo.LoginUI);
        Enter("\"sceneclass\":0,\"sceneinst\":0");
        Assert.Equal("Login", SceneManager.GetActiveScene().name);
        Assert.NotNull(UIManager.GetUIByUIInfo(UIInfo.LoginUI));
    }

    // the SDK's switch of user comes through the engine-layer events; during a load it waits for the load's end
    [Fact]
    public void SdkSwitchUserWhileLoadingGoesBackToLoginAfterTheLoad()
    {
        UIManager.CloseUI(UIInfo.LoginUI);
        m_Server.Execute("send GC_ENTER_SCENE {\"sceneclass\":5,\"sceneinst\":1}");
        StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoadingUI) != null);
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.AndroidBackToLogin, "");
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.LoginUI));
        StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoginUI) != null);
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.LoadingUI));
        Assert.False(NetWorkHelper.Instance.IsConnected);
    }
}
