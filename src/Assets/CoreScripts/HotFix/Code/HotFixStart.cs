/*
 * Boots the game once the hot-fix code is loaded. Start binds the joystick and resource-load
 * callbacks and builds one HotFixStart. Init creates the camera effect, projector and GameManager
 * objects and registers protobuf types, and then StartGame runs as a coroutine. StartGame loads
 * the pre-game tables in stages, requests the server, notice and maintenance texts, can fetch
 * extra tables through LoadTSData, and finally shows the login UI. While it waits, a time-driven
 * progress bar creeps toward a target that each stage raises. Before login, OverWriteServerLst
 * moves the fetched texts from GfxLogicBrige into the fwqlist and gonggao tables.
 */
using UnityEngine;
using System;
using System.Collections;
using GameFramework;
using System.Collections.Generic;
using Games.GameModule;
using Shark;
using UnityEngine.Networking;
using Games;
using Games.GlobeDefine;
using Games.SkyBoxModule;
using Games.LogicObj;
using Games.MissionModule;
using Language;

/// <summary>
/// 新热更逻辑初始入口
/// </summary>
public class HotFixStart
{
    /// <summary>
    /// Static entry point. The joystick and load-task delegates are bound before Init and
    /// StartGame, so they are already in place when StartGame starts any loading.
    /// </summary>
    public static void Start()
    {
        Debug.Log(string.Format("### HotFixStart.Start  {0}", Utils.IsNewTiShen()));

        // 加载热更代码结束的时间点
        QKDot.Instance.RecordDot("HotFixCodeLoaded");

        JoyStickLogic._DragInSky = GfxEventHandler.OnJoyStickDragFly;
        JoyStickLogic._DragOnLand = GfxEventHandler.OnJoyStickDragMove;
        JoyStickLogic._DragStopNextSkill = GfxEventHandler.OnJoyStickDragStopNextSkill;

        UILoadTask._actExecute = ResourceLoadDel.OnLoadUI;
        CharModelLoadTask._actExecute = ResourceLoadDel.OnLoadModel;
        StoryAnimationLoadTask._actExecute = ResourceLoadDel.OnLoadStoryAnimation;
        SoundLoadtask._actExecute = ResourceLoadDel.OnLoadSound;

        // Init must run before the coroutine starts. StartGame's first step reads
        // GameManager.gameManager.PreLoadMgr, and Init is where the GameManager is created and
        // awoken.
        HotFixStart _firstHotFixStart = new HotFixStart();
        _firstHotFixStart.Init();

        ResourceLoadDel.Init();

        // StartGame is an IEnumerator and does nothing until it is started. HotFixStart has no
        // base class, so StartCoroutineManager.inst hosts the coroutine.
        StartCoroutineManager.inst.StartCoroutine(_firstHotFixStart.StartGame());
    }

    /// <summary>
    /// 因为旧表现层在Init时没有新表现层的数据,所以这里重新初始化
    /// 这里主要初始化一些只需要第一次初始化的部分，之后在Logic层调用Awake和Init方法
    /// </summary>
    public void Init()
    {
        // The camera-effect prefab is instantiated once here, and its component is handed to
        // GfxLogicBrige for later use.
        GameObject cameraEffectManager = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefab/Logic/CameraEffectManager")) as GameObject;
        GfxLogicBrige.Instance.CameraEffectManager = cameraEffectManager.GetComponent<CameraEffectManager>();
        // 关闭自身角色裁剪 
        Shader.DisableKeyword("ClipSelf");
        GfxLogicBrige.Instance.SetIsDynamicBone(true);

        // The projector manager is attached to the new GameManager before Awake, so Awake runs
        // with it already set.
        GameObject projectorObj = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefab/Logic/Projector")) as GameObject;
        ProjectorManager projctorMgr = projectorObj.GetComponent<ProjectorManager>();

        GameManager pGameManager = new GameManager();
        pGameManager.SetProjectManager(projctorMgr);
        pGameManager.Awake();

        //UnityCallBack
        UnityInvoke.Instance.ActOnApplicationQuit = GameManager.gameManager.OnApplicationQuit;
        // Only the quit and pause callbacks are bound here. Update and LateUpdate are bound later
        // in StartGame, after InitGame.
        UnityInvoke.Instance.ActOnApplicationPause = GameManager.gameManager.OnApplicationPause;

        // Protobuf types are registered at the end of Init, before StartGame loads any data.
        InitProto();
    }

    /// <summary>
    /// With isReTry true, the whole first-run block is skipped (table loading, InitGame and the
    /// update bindings), and the coroutine restarts at the config request. The failure dialog below
    /// uses this to retry. Every wait loop yields one frame per pass.
    /// </summary>
    public IEnumerator StartGame(bool isReTry = false)
    {
        // hide old content when enter game
        GameManager.gameManager.PreLoadMgr.ShowFrame(false);

        // This progress state is shared by the closure. Each call adds deltaTime*0.01*step, which
        // is 0.05 per second at step 5, and it stops once toProgress is reached. Going from 0.2 to
        // 0.4 therefore takes about four seconds of frames.
        var curProgress = 0.2f;
        var toProgress = 0.3f;
        var step = 5;
        Action UpdateProgress = () =>
        {
            if (curProgress < toProgress)
            {
                curProgress += Time.deltaTime * 0.01f * step;
                // The current value is sent as both current and target, so the bar shows exactly
                // curProgress. It can pass toProgress by at most one frame's increment.
                SetUpdateTargetPorgress(curProgress, curProgress);
            }
        };

        if (!isReTry)
        {
            if (Utils.IsCollectDataTb())
            {
                ResourceManager.CollectDataTypeStage1();
            }

            if (Utils.IsCollectLostData())
            {
                ResourceManager.RegisterHanderForNoData();
            }

            ChanConnector.CustomizedEvent("HotFixStart.StartGame_1", "", "");

            using (OcWatchDog _ = new OcWatchDog("GetHotfixCfgFromCDN"))
            {
                EnvUtils.IsUnity_Editor();
            }
            // 无网络打开，能够很大程度优化热更包次数
            Shark.DataProvider.IsDelayLoad = true;
            Shark.DataProvider.UseThreadleep = false;
            AutoDownloadRes.Inst.pause = false;

            // 第一先加载热更代码和配置表的时间点 这样更精确
            QKDot.Instance.RecordDot("AppOnCreate");


            // Stage one starts the first pre-game text load and the before-login download
            // together. The loop then holds until IsPreGameTxt1Finish is set and the bar has
            // reached 0.4, so this stage lasts about four seconds even if loading finishes at
            // once.
            ResourceManager.BeginLoadPreGameTxt1();
            GameManager.gameManager.PreLoadMgr.DLBeforeLogin();
            OcWatchDog.Log("BeginLoadPreGameTxt1");

            toProgress = 0.4f;
            using (new OcWatchDog("BeginLoadPreGameTxt1"))
            {
                while (!GameManager.IsPreGameTxt1Finish || curProgress < toProgress)
                {
                    UpdateProgress();
                    yield return new WaitForEndOfFrame();
                }
            }

            using (new OcWatchDog("BeginLoadPreGameTxt2"))
            {
                toProgress = 0.5f;
                // Stage two starts only after stage one has finished. It needs both
                // IsPreGameTxt2Finish and a bar of 0.5, which takes at least two more seconds.
                ResourceManager.BeginLoadPreGameTxt2();
                while (!GameManager.IsPreGameTxt2Finish || curProgress < toProgress)
                {
                    UpdateProgress();
                    yield return new WaitForEndOfFrame();
                }
            }

            QKDot.Instance.RecordDot("ShowPrivacy");

            OcWatchDog.Log("LoadPrefabLangInfo");
            // The 0.7 target is chased only while PrefabLangInfoMgr loads, and that loop waits on
            // IsLoad alone. When IsNotChinese is false, nothing waits here at all.
            toProgress = 0.7f;
            if (Utils.IsNotChinese())
            {
                PrefabLangInfoMgr.Inst.LoadPrefabLangInfo();
                while (!PrefabLangInfoMgr.Inst.IsLoad)
                {
                    UpdateProgress();
                    yield return new WaitForEndOfFrame();
                }
            }

            // These steps run only after every table wait above has been passed.
            GameManager.gameManager.PreLoadMgr.PreloadAfterLoadTb();

            GameStatics.DeviceActivationMonitor(StatisticsAPIEvenTypeID.PreTable);

            GameManager.gameManager.InitManagerScript();
            GameManager.gameManager.InitGame(UnityInvoke.Instance.gameObject);
            // 热更代码里的UnityInvoke要在之后再绑定
            UnityInvoke.Instance.ActUpdate = GameManager.gameManager.Update;
            UnityInvoke.Instance.ActLateUpdate = GameManager.gameManager.LateUpdate;
        }
        
        // From here on, the code runs the same way on the first pass and on retries.
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.LogoComplete);

        yield return new WaitForEndOfFrame();
        OcWatchDog.Log("RequestConfig");

        Debug.Log(string.Format("<color=orange>### fwqlist:{0} Notice:{1} maintain:{2}</color>", !string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtServerList), !string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtNoticeList), !string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo)));
        toProgress = 0.75f;

        // When the CDN cannot be visited, the request, the wait and the failure dialog are all
        // skipped. Startup then continues with whatever texts GfxLogicBrige already holds.
        if (UpdateUILogic.CanVisitCDN())
        {
            try
            {
                // An exception from RequestConfig is only logged and the wait still runs. If the
                // texts never arrive, the dialog below handles it.
                UpdateUILogic.RequestConfig();
            }
            catch (Exception ex)
            {
                Debug.LogError(string.Format("###  {0}", ex));
            }

            // The deadline is 5 * 1000 added to CurLocalTime. The loop ends when all three texts
            // are non-empty or when the deadline passes, whichever comes first.
            long startTime = ServerTimeHelper.CurLocalTime + 5 * 1000;

            // 等待数据初始化
            while (startTime > ServerTimeHelper.CurLocalTime && (string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtServerList)
                || string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtNoticeList)
                || string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo)))
            {
                UpdateProgress();
                yield return new WaitForEndOfFrame();
            }


            // If any of the three texts is still empty, the user chooses between two buttons. OK
            // starts a fresh StartGame(true) coroutine, where progress starts again at 0.2, and
            // Cancel exits the game. In both cases yield break ends this coroutine.
            if (string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtServerList) ||
                string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtNoticeList) ||
                string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo))
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(60000064), StrDictionary.GetClientDictionaryString(1672014), () =>
                {
                    StartCoroutineManager.inst.StartCoroutine(this.StartGame(true));
                },
                () =>
                {
                    SdkEvent.Dot("EVENT_EXIT");
                    ChanConnector.ExitGame();
                });
                yield break;
            }
        }

        Debug.Log(string.Format("<color=orange>###2 fwqlist:{0} Notice:{1} maintain:{2}</color>", !string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtServerList), !string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtNoticeList), !string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo)));

        QKDot.Instance.RecordDot("ConfigReq");

        OcWatchDog.Log("Wait login loader Finish.");

        if (!GameManager.IsTiShenFu)
        {
            GameManager.gameManager.PreLoadMgr.DownloadInBackground();
        }

        toProgress = 0.8f;
        // This loop waits only for the asset bundle manager to stop loading. The bar does not have
        // to reach 0.8 before it exits.
        while (GameManager.gameManager.ABManager.isCurrentLoading)
        {
            UpdateProgress();
            yield return new WaitForEndOfFrame();
        }

        if (Utils.IsNewTiShen3())
        {
            toProgress = 0.95f;
            // The flag is a local captured by the callback. LoadTSData invokes the callback after
            // its last request, so the loop runs until every download has been tried.
            bool isLoadTSDataFinish = false;

            StartCoroutineManager.inst.StartCoroutine(this.LoadTSData((bool Result) =>
            {
                isLoadTSDataFinish = true;
            }
            ));

            while (!isLoadTSDataFinish)
            {
                UpdateProgress();
                yield return new WaitForEndOfFrame();
            }
        }


        toProgress = 1f;
        // Step 50 makes the bar rise 0.5 per second, so filling from 0.8 to 1.0 takes about 0.4
        // seconds.
        step = 50;
        while (curProgress < toProgress)
        {
            UpdateProgress();
            yield return new WaitForEndOfFrame();
        }
        
        // UI labels resolve string ids through the hot-fix table. An unknown id yields text such
        // as "123 not found" rather than null.
        UILabelStrDicDataProvider.GetStrDictionFromHotFix = delegate(int id)
        {
            Tab_StrDictionary StrDict = DataInstance<Tab_StrDictionary>.Instance.GetDataById(id);
            if (StrDict != null)
            {
                return DataInstance<Tab_StrDictionary>.Instance.GetDataById(id).StrDictionary;
            }
            return string.Format("{0} not found", id);
        };

        // The debug text is the two counts joined by a dash, for example "120-45" for 120 objects
        // and 45 show components.
        GfxLogicBrige.Instance.GetDebugMsgHandler = delegate
        {
            return string.Format("{0}-{1}", ObjFactory.allObjs.Count, ComponentFactory.allShowComponents.Count);
        };

        // The server and notice texts are copied into the tables just before the login UI, after
        // the config wait has been passed.
        OverWriteServerLst();

        // Lowers the thread priority Unity uses for background asynchronous loading.
        Application.backgroundLoadingPriority = ThreadPriority.BelowNormal;
        ChanConnector.CustomizedEvent("HotFixStart.BeginShowLoginUI", "", "");

        OcWatchDog.Log("begin show loginui");
        // LoginScene_CreateComplete is fired from the ShowUI callback, so the event follows the
        // login UI being shown.
        UIManager.ShowUI(UIInfo.LoginUI, (p1, p2) =>
        {
            ChanConnector.CustomizedEvent("HotFixStart.BeginShowLoginUI_True", "", "");
            GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.LoginScene_CreateComplete);
        });
    }

    /// <summary>
    /// No drawing happens here. The value pair is passed on as an UpdateTargetProgress event.
    /// </summary>
    private void SetUpdateTargetPorgress(float fCur, float fTo)
    {
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.UpdateTargetProgress, fCur, fTo);
    }

    /// <summary>
    /// The order of steps matters. The secondary list is loaded into Tab_fwqlist and copied by Id
    /// into LoginInfo.SecServerList, then the table is cleared and reloaded from TxtServerList. The
    /// table ends up holding the main list, while SecServerList keeps the secondary rows. Each text
    /// is set to null once loaded, so a later call does not load it again.
    /// </summary>
    private void OverWriteServerLst()
    {
        try
        {
            string Content = GfxLogicBrige.Instance.TxtSecServerList;
            if (!string.IsNullOrEmpty(Content))
            {
                // A failure in the secondary list is caught here, logged with the raw text and
                // reported as "fail". TxtSecServerList is then left as it was, and the main list
                // is still loaded.
                try
                {
                    // 热更fwq列表时先清空
                    DataInstance<Tab_fwqlist>.Instance.GetData().Clear();
                    DataInstance<Tab_fwqlist>.Instance.Load(Content);
                    List<Tab_fwqlist> li = DataInstance<Tab_fwqlist>.Instance.ListData;

                    for (int i = 0; i < li.Count; ++i)
                    {
                        Tab_fwqlist ent = li[i];
                        GameManager.Instance.LoginInfo.SecServerList.Add(ent.Id, ent);
                    }
                    GfxLogicBrige.Instance.TxtSecServerList = null;
                    ChanConnector.GameServerListed("null", "null", "succ");
                    ChanConnector.CustomizedEvent("HotFixStart.OverWriteServerLstTrue", "", "");
                }
                catch (Exception ex)
                {
                    ChanConnector.CustomizedEvent("HotFixStart.OverWriteServerLstFalse", "", "");
                    ChanConnector.GameServerListed("null", "null", "fail");
                    LogModule.ErrorLog(ex.ToString() + " " + Content);
                }
            }

            Content = GfxLogicBrige.Instance.TxtServerList;
            // From this point, errors go to the outer catch, which only logs. A bad main list
            // therefore also skips the start-time clamp and the notice load.
            if (!string.IsNullOrEmpty(Content))
            {
                // 热更fwq列表时先清空
                DataInstance<Tab_fwqlist>.Instance.GetData().Clear();
                DataInstance<Tab_fwqlist>.Instance.Load(Content);

                GfxLogicBrige.Instance.TxtServerList = null;
            }

            // fwq列表-开服时间
            string MainSvrTime = Singleton<HotfixCfgMgr>.Instance.GetMainSvrTime();
            long MainSvrTimeLong;
            // Raises each entry's ServerStartTime to at least the parsed main time. With
            // MainSvrTime "200", an entry at 150 becomes 200 and an entry at 300 stays at 300. An
            // empty or non-numeric value skips the clamp.
            if (!string.IsNullOrEmpty(MainSvrTime) && long.TryParse(MainSvrTime, out MainSvrTimeLong))
            {
                var all = DataInstance<Tab_fwqlist>.Instance.ListData;
                for (int i = 0; i < all.Count; i++)
                {
                    var entry = all[i];
                    if (entry.ServerStartTime < MainSvrTimeLong)
                    {
                        entry.ServerStartTime = MainSvrTimeLong;
                    }
                }
            }

            Content = GfxLogicBrige.Instance.TxtNoticeList;
            if (!string.IsNullOrEmpty(Content))
            {
                // 热更公告时先清空
                DataInstance<Tab_gonggao>.Instance.GetData().Clear();
                DataInstance<Tab_gonggao>.Instance.Load(Content);

                GfxLogicBrige.Instance.TxtNoticeList = null;
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogError(ex.ToString());
        }
    }

    /// <summary>
    /// Runs only in the hot-fix environment. Each hot-fix type marked ProtoContract is registered
    /// by name: FullName when its simple name contains "/", otherwise "Shark." plus the simple
    /// name, so a type Foo in any namespace becomes "Shark.Foo". ResetAppDomin runs after all types
    /// are registered.
    /// </summary>
    public void InitProto()
    {
        if (!EnvUtils.IsHotFix())
        {
            return;
        }
        List<Type> types = GfxLogicBrige.Instance.GetHotfixTypes();
        for (int i = 0; i < types.Count; ++i)
        {
            Type t = types[i];
            object[] pAttrs = t.GetCustomAttributes(typeof(ProtoBuf.ProtoContractAttribute), false);
            if (pAttrs.Length > 0)
            {
                string fullName = t.FullName;
                if (!t.Name.Contains("/"))
                {
                    fullName = "Shark." + t.Name;
                }
                ProtoBuf.PType.RegisterType(fullName, t);
            }
        }
        GfxLogicBrige.Instance.ResetAppDomin();
    }

    /// <summary>
    /// Downloads twelve tables one after another from the bundle source path, with "/AssetBundles/"
    /// replaced by "/tishendata/". Each success clears and reloads its table, and each failure only
    /// logs and leaves the old data. The callback always receives true after the last request, so
    /// it signals only that the sequence ended.
    /// </summary>
    private IEnumerator LoadTSData(Action<bool> OnCallBack)
    {
        AssetBundlePathHelper pathResolver = new AssetBundlePathHelper();

        string fileName = "AttrBase.txt";
        // For example, a source path ending in "/AssetBundles/AttrBase.txt" becomes one ending in
        // "/tishendata/AttrBase.txt".
        string srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        UnityWebRequest req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_AttrBase>.Instance.GetData().Clear();
            DataInstance<Tab_AttrBase>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        // Each request is disposed before the variable is reused for the next file.
        req.Dispose();


        fileName = "CopySceneLimit.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_CopySceneLimit>.Instance.GetData().Clear();
            DataInstance<Tab_CopySceneLimit>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        fileName = "FunctionBase.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_FunctionBase>.Instance.GetData().Clear();
            DataInstance<Tab_FunctionBase>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        fileName = "MissionBase.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_MissionBase>.Instance.GetData().Clear();
            DataInstance<Tab_MissionBase>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        fileName = "MissionBonus.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_MissionBonus>.Instance.GetData().Clear();
            DataInstance<Tab_MissionBonus>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        fileName = "MissionCollectItem.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_MissionCollectItem>.Instance.GetData().Clear();
            DataInstance<Tab_MissionCollectItem>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        fileName = "MissionGuide.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_MissionGuide>.Instance.GetData().Clear();
            DataInstance<Tab_MissionGuide>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        fileName = "MissionKillMonster.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_MissionKillMonster>.Instance.GetData().Clear();
            DataInstance<Tab_MissionKillMonster>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        fileName = "XingYuPaiHang.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_XingYuPaiHang>.Instance.GetData().Clear();
            DataInstance<Tab_XingYuPaiHang>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        fileName = "XingYuPingFen.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_XingYuPingFen>.Instance.GetData().Clear();
            DataInstance<Tab_XingYuPingFen>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        fileName = "XingYuReward.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_XingYuReward>.Instance.GetData().Clear();
            DataInstance<Tab_XingYuReward>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        fileName = "StarCraftMap.txt";
        srcURL = pathResolver.GetBundleSourceFile(fileName, true).Replace("/AssetBundles/", "/tishendata/");
        req = UnityWebRequest.Get(srcURL);
        yield return req.SendWebRequest();
        if (string.IsNullOrEmpty(req.error))
        {
            DataInstance<Tab_StarCraftMap>.Instance.GetData().Clear();
            DataInstance<Tab_StarCraftMap>.Instance.Load(req.downloadHandler.text);
        }
        else
        {
            UnityEngine.Debug.LogError(string.Format("#### {0} not exist!", srcURL));
        }
        req.Dispose();

        // The null check lets the coroutine run without a listener.
        if (OnCallBack != null)
        {
            OnCallBack(true);
        }
    }
}
