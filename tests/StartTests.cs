/*
 * Starts the game in-process and steps it frame by frame; other test classes call these helpers to
 * boot, connect and enter a scene. Boot resets the frame player and static state left by an
 * earlier start, then adds a Launcher object. BootAndConnect and EnterScene each register for an
 * event before causing it, run frames until it and their other conditions hold, then unregister.
 * RunUntil is the one frame loop every wait goes through, and WithLog captures console output
 * around a run. The two tests check the start's config loading and the retry box shown when the
 * notice file cannot be fetched.
 */
using System;
using System.IO;
using System.Reflection;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;
using Xunit;

public class StartTests
{
    // starts the game as the host does and runs frames until done() or the wall-clock limit
    public static void Boot()
    {
        Player.Reset();
        // Cleared so that the MainPlayer EnterScene returns is one set after this start.
        ObjManager.Instance.MainPlayer = null;
        // A private static field keeps its value across starts, so it is reset by reflection to
        // the enum's default.
        typeof(LoadingWindow).GetField("m_nextSceneID", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, default(GameDefine_Globe.SCENE_DEFINE));
        new GameObject("Launcher").AddComponent<Launcher>();
    }

    // the game started to its login screen and connected to a server stand-in that writes to output
    public static GameServer.Server BootAndConnect(StringWriter output)
    {
        bool started = false;
        // The handler is registered before Boot so an event raised during the boot is not missed;
        // it is removed once seen.
        GfxMyEventHandler onStarted = () => started = true;
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.LoginScene_CreateComplete, onStarted);
        Boot();
        RunUntil(() => started);
        GfxLogicBrige.GfxEventManager.UnRegisterEvent(GfxEventType.LoginScene_CreateComplete, onStarted);
        var server = new GameServer.Server(0, output);
        NetworkSystem.Instance.ConnectServer("127.0.0.1", server.Port);
        // Both the client's flag and the word "connected" in the server's output are required, so
        // both sides have seen the connection.
        RunUntil(() => NetWorkHelper.Instance.IsConnected && output.ToString().Contains("connected"));
        return server;
    }

    // the server stand-in sends the player into a scene; frames run until it is loaded and the main player stands in it
    public static Obj_MainPlayer EnterScene(GameServer.Server server, string fields)
    {
        bool handled = false;
        Action onHandled = () => handled = true;
        // Event_EquipCollMainUIBtnUpdate is the mark that the enter message was handled. The loop
        // also waits for loading to end and message processing to resume.
        CEventManager.Instance.RegisterEvent(EEventType.Event_EquipCollMainUIBtnUpdate, onHandled);
        // fields is placed between the braces as the message body, for example "\"sceneclass\":2".
        server.Execute("send GC_ENTER_SCENE {" + fields + "}");
        RunUntil(() => handled && !LoadingWindow.IsLoading && NetworkSystem.Instance.CanProcessMsg);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_EquipCollMainUIBtnUpdate, onHandled);
        return ObjManager.Instance.MainPlayer;
    }

    public static void RunUntil(Func<bool> done, int seconds = 20)
    {
        // This is a wall-clock deadline. done() is checked before each frame, so a condition that
        // is already true runs no frame; past the deadline the assert fails the test with "timed
        // out".
        var end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Player.Frame();
        }
    }

    public static void RunFrames(int count)
    {
        // count is compared and then decremented. For 3, the checks see 3, 2 and 1 (one frame
        // after each) and then 0, so exactly 3 frames run; zero or less runs none.
        RunUntil(() => count-- <= 0);
    }

    // runs frames until that much game time passed
    public static void RunFor(float seconds)
    {
        // Time.time is game time, so this counts frames' time, still bounded by RunUntil's 20
        // second wall-clock limit.
        float end = Time.time + seconds;
        RunUntil(() => Time.time >= end);
    }

    // what run() logs, which also goes on to the log in use
    public static string WithLog(Action run)
    {
        var log = new StringWriter();
        var old = Console.Out;
        // In the finally block the old writer is restored and the captured text is written into
        // it, even if run throws; in that case nothing is returned and the exception propagates.
        Console.SetOut(log);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(old);
            old.Write(log.ToString());
        }
        return log.ToString();
    }

    [Fact]
    public void StartLoadsConfigAndRequestsTheLoginScreen()
    {
        bool loginRequested = false;
        float progress = 0;
        GfxMyEventHandler onLogin = () => loginRequested = true;
        // progress keeps the latest current value; the assert needs it at 1 or above once the
        // login screen is requested.
        GfxMyEventHandler<float, float> onProgress = (cur, to) => progress = cur;
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.LoginScene_CreateComplete, onLogin);
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.UpdateTargetProgress, onProgress);
        try
        {
            var log = WithLog(() =>
            {
                Boot();
                RunUntil(() => loginRequested);
            });
            Assert.True(progress >= 1f);
            Assert.NotNull(GameManager.gameManager);
            Assert.Equal(12, DataInstance<Tab_fwqlist>.Instance.ListData.Count);
            Assert.Equal("127.0.0.1", DataInstance<Tab_fwqlist>.Instance.GetDataById(1).Ip);
            Assert.Single(DataInstance<Tab_gonggao>.Instance.ListData);
            // Each step is searched from where the previous one was found, so the steps must
            // appear in this order.
            int at = 0;
            foreach (var step in new[] { "HotFixCodeLoaded", "PreGameTxt1", "PreGameTxt2", "RequestConfig fwqlist.txt", "begin show loginui" })
            {
                at = log.IndexOf(step, at);
                Assert.True(at >= 0, step + " missing or out of order");
            }
        }
        finally
        {
            GfxLogicBrige.GfxEventManager.UnRegisterEvent(GfxEventType.LoginScene_CreateComplete, onLogin);
        }
    }

    [Fact]
    public void MissingNoticeOpensTheRetryBox()
    {
        // Each run gets its own temporary directory, named with a GUID in N format (32 hex digits,
        // no hyphens).
        var cdn = Path.Combine(Path.GetTempPath(), "cdn-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(cdn);
        var shipped = Path.Combine(AppContext.BaseDirectory, "Resources", "Config");
        // Only the server list and maintain files are copied; the notice file is left out so that
        // fetching it fails.
        File.Copy(Path.Combine(shipped, "fwqlist.txt"), Path.Combine(cdn, "fwqlist.txt"));
        File.Copy(Path.Combine(shipped, "maintain.txt"), Path.Combine(cdn, "maintain.txt"));
        var old = EnvUtils.GetSetting("CdnUrl");
        EnvUtils.Settings["CdnUrl"] = cdn;
        bool loginRequested = false;
        GfxMyEventHandler onLogin = () => loginRequested = true;
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.LoginScene_CreateComplete, onLogin);
        try
        {
            Boot();
            RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.MessageBox) != null);
            Assert.Contains("Content \"获取服务器配置失败，是否重试？\"", UIDriver.Dump());
            Assert.Contains("Title \"提示\"", UIDriver.Dump());

            // OK starts again: with the notice there now, the start goes on to the login screen
            File.Copy(Path.Combine(shipped, "gonggao.txt"), Path.Combine(cdn, "gonggao.txt"));
            // The notice is put in place before OK is clicked, so the retried start finds it and
            // reaches the login screen.
            Assert.Null(UIDriver.Click("MessageUIRoot/MessageBox/OK"));
            RunUntil(() => loginRequested);

            // Cancel exits through the SDK
            File.Delete(Path.Combine(cdn, "gonggao.txt"));
            // The notice is removed again and the game booted afresh, so the same box appears for
            // Cancel.
            Boot();
            RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.MessageBox) != null);
            Assert.Null(UIDriver.Click("MessageUIRoot/MessageBox/Cancel"));
            Assert.True(Player.QuitRequested);
        }
        finally
        {
            // The setting is restored and the directory removed whether the test passed or failed.
            EnvUtils.Settings["CdnUrl"] = old;
            GfxLogicBrige.GfxEventManager.UnRegisterEvent(GfxEventType.LoginScene_CreateComplete, onLogin);
            Directory.Delete(cdn, true);
        }
    }
}
