/*
 * Checks how GC_ENTER_SCENE is handled. The tests sample the UI by running frames until the
 * loading window appears or goes, and check scene ids, position and the pause of message
 * processing during the load. They also check the order of loading events and progress values, and
 * the scene-logic start and destroy events. Other tests re-enter the same scene without loading,
 * keep copy-scene data, return to login for scene 0 and handle the SDK's back-to-login during a
 * load. The events are registered in the constructor, so every test's Fired holds only its own
 * firings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Shark;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the game started and connected to the server stand-in; the loading events recorded
public class EnterSceneTests : GameSession
{
    public EnterSceneTests()
    {
        Listen(EEventType.Event_LoadingBegin, EEventType.Event_LoadingEnd, EEventType.Event_OnSceneLoadEnd, EEventType.Event_MiniMapLogicInit,
            EEventType.Event_EquipCollMainUIBtnUpdate, EEventType.Event_SetLoadingProgress, EEventType.Event_OpenCSRankUI);
    }

    [Fact]
    public void EnterSceneLoadsItBehindTheLoadingWindow()
    {
        // Sent raw rather than through Send, so the test can stop while the loading window is
        // still up.
        Server.Execute("send GC_ENTER_SCENE {\"sceneclass\":2,\"sceneinst\":7,\"posX\":10,\"posY\":1.5,\"posZ\":-20}");
        StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoadingUI) != null);
        var data = GameManager.gameManager.PlayerDataPool;
        Assert.Equal((2, 7), (data.SceneClassID, data.SceneInstID));
        Assert.Equal(new Vector3(10, 1.5f, -20), data.EnterSceneCache.EnterScenePos);
        // Messages are held while the scene loads and processed again once it ends.
        Assert.False(NetworkSystem.Instance.CanProcessMsg);
        Assert.Contains("LoadingUI/Content/HelpTip \"" + DataInstance<Tab_StrLoading>.Instance.GetDataById(206).Text + "\"", UIDriver.Dump());

        StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoadingUI) == null);
        Assert.Equal("ZhuCheng", SceneManager.GetActiveScene().name);
        Assert.Equal(2, GameManager.gameManager.RunningScene);
        Assert.Equal(new[] { "LoadingBegin", "EquipCollMainUIBtnUpdate", "LoadingEnd", "OnSceneLoadEnd" }, Fired.FindAll(e => !e.StartsWith("SetLoadingProgress") && e != "MiniMapLogicInit"));
        // Substring(19) drops the 19 characters of "SetLoadingProgress(": "SetLoadingProgress(40)"
        // becomes "40)" and then 40.
        var progress = Fired.FindAll(e => e.StartsWith("SetLoadingProgress")).ConvertAll(e => int.Parse(e.Substring(19).TrimEnd(')')));
        Assert.True(progress.Count > 5);
        // Beyond the first value, progress never goes down (sorting leaves the sequence
        // unchanged), and it ends at 100.
        Assert.Equal(progress.Skip(1).OrderBy(p => p), progress.Skip(1));
        Assert.Equal(100, progress[progress.Count - 1]);
        Assert.True(NetworkSystem.Instance.CanProcessMsg);
    }

    [Fact]
    public void AScenesLogicStartsWhenItIsEnteredAndTheMainPlayerStandsWhereTheServerSaid()
    {
        var logic = new List<string>();
        // Both handlers are unregistered in finally, because GfxEventManager is shared and
        // outlives this test.
        GfxMyEventHandler onStart = () => logic.Add("Start " + SceneManager.GetActiveScene().name), onDestroy = () => logic.Add("Destroy");
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.SceneLogicStart, onStart);
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.SceneLogicDestroy, onDestroy);
        try
        {
            var player = StartTests.EnterScene(Server, "\"sceneclass\":3,\"posX\":10,\"posZ\":20,\"mainplayerserverid\":77");
            // With no posY sent, the position's Y reads 0.
            Assert.Equal((77, new Vector3(10, 0, 20)), (player.ServerID, player.Position));
            Assert.Equal(11003, GameManager.gameManager.SoundManager.CurBGMusicId);

            // Entering scene 118 keeps the same player object: the old scene's logic is destroyed
            // before the new one starts, and the server id and position are replaced.
            Assert.Same(player, StartTests.EnterScene(Server, "\"sceneclass\":118,\"posX\":1,\"posZ\":2,\"mainplayerserverid\":78"));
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
        StartTests.EnterScene(Server, "\"sceneclass\":3,\"sceneinst\":1");
        Fired.Clear();
        // A different instance of the running scene class fires only the minimap and button events
        // and opens no loading window, yet it takes the new instance id.
        StartTests.EnterScene(Server, "\"sceneclass\":3,\"sceneinst\":2");
        Assert.Equal(new[] { "MiniMapLogicInit", "EquipCollMainUIBtnUpdate" }, Fired);
        Assert.Equal(3, GameManager.gameManager.RunningScene);
        Assert.Equal(2, GameManager.gameManager.PlayerDataPool.SceneInstID);
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.LoadingUI));
    }

    [Fact]
    public void CopySceneIdAndHpAreKept()
    {
        StartTests.EnterScene(Server, "\"sceneclass\":4,\"sceneinst\":1,\"CopySceneId\":1001,\"Hp\":500");
        Assert.Equal(1001, GameManager.gameManager.PlayerDataPool.CopySceneId);
        // The copy-scene id arrives with two OpenCSRankUI firings, both carrying 1001.
        Assert.Equal(new[] { "OpenCSRankUI(1001)", "OpenCSRankUI(1001)" }, Fired.FindAll(e => e.StartsWith("OpenCSRankUI")));
        Assert.Equal(500, GameManager.gameManager.PlayerDataPool.AttrData.CurHp);
        Assert.Equal("FuBen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SceneZeroRequestsTheLoginScreenAgain()
    {
        // Login is closed first, so the later NotNull proves that scene 0 opened it again.
        UIManager.CloseUI(UIInfo.LoginUI);
        StartTests.EnterScene(Server, "\"sceneclass\":0,\"sceneinst\":0");
        Assert.Equal("Login", SceneManager.GetActiveScene().name);
        Assert.NotNull(UIManager.GetUIByUIInfo(UIInfo.LoginUI));
    }

    // the SDK's switch of user comes through the engine-layer events; during a load it waits for the load's end
    [Fact]
    public void SdkSwitchUserWhileLoadingGoesBackToLoginAfterTheLoad()
    {
        UIManager.CloseUI(UIInfo.LoginUI);
        Server.Execute("send GC_ENTER_SCENE {\"sceneclass\":5,\"sceneinst\":1}");
        StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoadingUI) != null);
        // Fired mid-load, the event leaves Login closed until the load ends; then Login opens,
        // Loading is gone and the connection is closed.
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.AndroidBackToLogin, "");
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.LoginUI));
        StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoginUI) != null);
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.LoadingUI));
        Assert.False(NetWorkHelper.Instance.IsConnected);
    }
}
