/*
 * Runs the loading screen for every scene change and drives the change itself. The static
 * LoadScene records the target scene in static fields, then either skips reloading when the same
 * scene is requested again or starts a load on the live window, showing the loading UI first if
 * there is none. On a real load, the instance picks a background and a weighted random tip in
 * Awake, then runs the LoadScene coroutine: it waits for pending bundle loads and table reads,
 * then queues a SceneLoadTask. That task's callback starts LoadSceneFromBundle, which activates
 * the scene asynchronously, fires the end-of-loading events, chooses the follow-up UI and closes
 * the window. Each stage sets a new target with SetUpdateProgress, Update animates the bar toward
 * it, and the elapsed time is reported when the window is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Mission;
using GameFramework;
using GfxModule;
using LitJson;
using Shark;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Games.GlobeDefine.GameDefine_Globe;

public class LoadingWindow : ComponentBase
{
    private UISlider m_progressSlider;

    private UITexture m_backGround;

    private UILabel m_HelpTip;

    private UILabel m_ProgressTxt;

    /// <summary>
    /// Filled with every row of the loading-tip table by ShowLoadHelpTips before the rows are
    /// filtered.
    /// </summary>
    private List<Tab_StrLoading> m_LoadTips = new List<Tab_StrLoading>();

    private UISlider m_AnimSlider;

    /// <summary>
    /// True from a real scene switch in LoadScene until near the end of LoadSceneFromBundle; the
    /// same-scene shortcut never sets it.
    /// </summary>
    public static bool IsLoading;

    /// <summary>
    /// The first Awake shows the fake loading texture and clears this flag; later windows use the
    /// target scene's LoadingPath unless a TiShen mode is on.
    /// </summary>
    public static bool IsFirst = true;

    /// <summary>
    /// Set by the static LoadScene and read by Awake for the background, which then nulls it.
    /// </summary>
    private static Tab_SceneClass m_SceneInfo;

    /// <summary>
    /// Target scene id; the next LoadScene call compares against it to spot a repeat request for
    /// the same scene.
    /// </summary>
    private static SCENE_DEFINE m_nextSceneID;

    private static string m_nextSceneName;

    /// <summary>
    /// Lets a window created after LoadScene (through ShowUI) start loading from Start; cleared
    /// there and in OnDestroy.
    /// </summary>
    private static bool NeedLoadScene;

    private const int m_dotOffSet = 50;

    private const int m_dotNum = 6;

    private const int m_displayNumOffSet = 27;

    /// <summary>
    /// The live window, or null; LoadScene uses it to restart loading directly instead of opening a
    /// new UI.
    /// </summary>
    private static LoadingWindow inst;

    /// <summary>
    /// One-shot flag: LoadSceneFromBundle preloads skill resources once after activation, then
    /// clears it.
    /// </summary>
    private static bool PreadLoadSkillRes { get; set; } = false;

    /// <summary>
    /// One-shot flag: the LoadScene coroutine preloads the main UI once, then clears it.
    /// </summary>
    private static bool PreloadMainUIRes { get; set; } = false;

    /// <summary>
    /// Set from the requested id before any validation, so it changes even when LoadScene rejects
    /// the request.
    /// </summary>
    public static int CurSceneId { get; private set; }

    /// <summary>
    /// Value the bar is animating from; Update moves it toward m_fToProgress.
    /// </summary>
    private float m_fCurProgress;

    private float m_fToProgress;

    /// <summary>
    /// Seconds accumulated toward the next 0.1 s progress tick.
    /// </summary>
    private float m_fDeltaUpdate;

    /// <summary>
    /// Amount added to m_fCurProgress on each tick, computed by SetUpdateProgress.
    /// </summary>
    private float m_fProgressSpeed;

    private AttributeList m_AttriList;

    /// <summary>
    /// Milliseconds counted by Update while canCountLoadingTime is set; reset by LoadScene and
    /// reported in OnDestroy.
    /// </summary>
    private static float loadingAllTime;

    private static bool canCountLoadingTime;

    /// <summary>
    /// Scales deltaTime in Update; at 1 there is one progress tick every 0.1 s.
    /// </summary>
    private float progressStep = 1f;

    /// <summary>
    /// Last in-between value Update pushed to the bar; animation stops once the target is not above
    /// it.
    /// </summary>
    private float displayProgress;

    private static bool IsDebug = true;

    /// <summary>
    /// Static so the next load can release this task's bundle loader before it queues a new scene.
    /// </summary>
    private static SceneLoadTask m_SceneLoadTask;

    /// <summary>
    /// Queues a preload of the same fake loading texture that the first Awake shows, with an
    /// English/ prefix when English resources are in use.
    /// </summary>
    public static void PrelaodBgTex()
    {
        string loadingPath = SelectRoleUILogic.FakeLoadingPath;
        if (Utils.IsUseEnglishRes())
        {
            loadingPath = "English/" + loadingPath;
        }

        GameManager.gameManager.ABManager.AddLoadTask(new PreloadRsTask(loadingPath, 20));
    }

    private static void DebugLog(string log)
    {
        if (IsDebug)
        {
            UnityEngine.Debug.Log("### <color=yellow>LoadingWindow " + log + "</color>");
        }
    }

    /// <summary>
    /// Binds the widgets, queues the background, picks a tip, fires the loading-begin events and
    /// starts the bar. It then calls Start directly, so a load requested before the window existed
    /// begins at once.
    /// </summary>
    public override void Awake()
    {
        if (Utils.IsCollectDataTb())
        {
            ResourceManager.CollectDataTypeStage2();
        }

        // Overwrites the default so that DebugLog follows the hotfix config from this point on.
        IsDebug = Singleton<HotfixCfgMgr>.Instance.IsOpenLog();
        DebugLog("Awake");
        inst = this;
        InitAttr();
        // The else branch reads m_SceneInfo, so it relies on LoadScene having run first.
        if (IsFirst || (Utils.IsNewTiShen() || Utils.IsTiShenFu() || Utils.IsCustomTiShen()))
        {
            // Falls back to a default texture when no fake path was chosen yet.
            if (string.IsNullOrEmpty(SelectRoleUILogic.FakeLoadingPath))
            {
                SelectRoleUILogic.FakeLoadingPath = "Texture/LoadingMap/loading20";
            }

            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(SelectRoleUILogic.FakeLoadingPath, m_backGround));
            IsFirst = false;
        }
        else
        {
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(m_SceneInfo.LoadingPath, m_backGround));
        }

        // Cleared after use; the next LoadScene call sets it again.
        m_SceneInfo = null;
        ShowLoadHelpTips();
        CEventManager.Instance.FireEvent(EEventType.Event_LoadingBegin);
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeShader);
        CreateUpdateTimer(UpdateTimerType.FRAME);
        // Shows 2% at once, then animates from m_fCurProgress, which is still 0 on a new window,
        // toward 30. With the default of 30 steps that is 1% per 0.1 s tick, so about 3 s.
        SetLoadingProgress(2f);
        SetUpdateProgress(m_fCurProgress, 30f);
        QKDot.Instance.RecordDot("ShowLoading");
        // Reconnecting stays off for the whole load; LoadSceneFromBundle turns it back on at the
        // end.
        NetworkSystem.Instance.canReconnect = false;
        Start();
    }

    private void InitAttr()
    {
        // Widgets come from fixed slots: object 0 is the progress slider, object 1 the animated
        // slider, texture 0 the background, label 0 the tip and label 1 the percentage. Reordering
        // the prefab lists breaks this binding.
        m_AttriList = GetAttrList();
        m_progressSlider = m_AttriList.m_lstGameObj[0].GetComponent<UISlider>();
        m_backGround = m_AttriList.m_lstTexture[0];
        m_HelpTip = m_AttriList.m_lstLabel[0];
        m_ProgressTxt = m_AttriList.m_lstLabel[1];
        m_AnimSlider = m_AttriList.m_lstGameObj[1].GetComponent<UISlider>();

        if (GfxLogicBrige.Instance.IsTiShen)
        {
            // In TiShen mode on iOS, the tip, percentage and progress slider are hidden; each is
            // checked for null first.
            if (EnvUtils.IsUNITY_IOS() || EnvUtils.IsUNITY_IPHONE())
            {
                if (m_HelpTip != null)
                {
                    UIChecker.SetActive(m_HelpTip.gameObject, false); 
                }

                if (m_ProgressTxt != null)
                {
                    UIChecker.SetActive(m_ProgressTxt.gameObject, false);
                }
                if (m_progressSlider != null)
                {
                    UIChecker.SetActive(m_progressSlider.gameObject, false); 
                }
            }
        }
    }

    private void ShowLoadHelpTips()
    {
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        // Players with experience get a weighted random tip. A player at level 0 with no
        // experience gets one fixed row, and anyone else gets no new text.
        if (playerData != null && playerData.AttrData.CurExp > 0L)
        {
            int level = GameManager.gameManager.PlayerDataPool.RealmData.Level;
            int totalWeight = 0;
            int iD = 0;
            Dictionary<int, int> weightDic = new Dictionary<int, int>();
            List<Tab_StrLoading> loadingInfo = DataInstance<Tab_StrLoading>.Instance.ListData;
            // If the table is missing, the tip label keeps whatever text it had.
            if (loadingInfo == null)
            {
                return;
            }

            for (int n = 0; n < loadingInfo.Count; n++)
            {
                m_LoadTips.Add(loadingInfo[n]);
            }

            Dictionary<int, Tab_StrLoading> loadTipsByWeight = new Dictionary<int, Tab_StrLoading>();
            for (int i = 0; i < m_LoadTips.Count; i++)
            {
                Tab_StrLoading loadingTips = m_LoadTips[i];
                // A row qualifies when its scene is -1 or the target scene, and the player falls
                // inside its ranges. Level and VIP are inclusive at both ends, but the realm level
                // must be below AdvanceMax.
                if (loadingTips.SceneID == -1 || loadingTips.SceneID == (int)m_nextSceneID)
                {
                    if (playerData.AttrData.Level >= loadingTips.LvlMin && playerData.AttrData.Level <= loadingTips.LvlMax && level >= loadingTips.AdvanceMin && level < loadingTips.AdvanceMax && playerData.VipLvl >= loadingTips.VIPMin && playerData.VipLvl <= loadingTips.VIPMax)
                    {
                        // Candidates get ids 1, 2, 3… in order, keyed the same in both
                        // dictionaries.
                        iD++;
                        loadTipsByWeight.Add(iD, loadingTips);
                        weightDic.Add(iD, loadingTips.Weight);
                        totalWeight += loadingTips.Weight;
                    }
                }
            }

            int randomNum = RandomHelper.Instance.Range(0, totalWeight + 1);
            List<int> tipsIdList = new List<int>(weightDic.Keys);
            // For each candidate, the inner loop sums the weights of lower ids into tempWeight,
            // then adds its own weight to get tempWeight2. That gives each candidate the span
            // [tempWeight, tempWeight2]. For weights 5, 3 and 2, the spans are [0,5], [5,8] and
            // [8,10], so a draw of 6 picks id 2. A draw on a shared boundary goes to whichever id
            // is checked first, and with no candidates nothing is set.
            foreach (int tipId in loadTipsByWeight.Keys)
            {
                Tab_StrLoading tips = loadTipsByWeight[tipId];
                int tempWeight = 0;
                int tempWeight2 = 0;
                for (int m = 0; m < tipsIdList.Count; m++)
                {
                    if (tipId > tipsIdList[m])
                    {
                        tempWeight += weightDic[tipsIdList[m]];
                        continue;
                    }

                    tempWeight2 = tempWeight + weightDic[tipsIdList[m]];
                    break;
                }

                if (randomNum >= tempWeight && randomNum <= tempWeight2)
                {
                    m_HelpTip.text = tips.Text;
                    break;
                }
            }
        }
        else if (playerData != null && playerData.AttrData.Level == 0)
        {
            // Fallback for a character at level 0: one fixed table row.
            m_HelpTip.text = DataInstance<Tab_StrLoading>.Instance.GetDataById(206).Text;
        }
    }

    /// <summary>
    /// Static entry point for a scene change. After sending the start analytics, it validates the
    /// target and then either restores the same scene without reloading or prepares a full load.
    /// </summary>
    public static void LoadScene(SCENE_DEFINE secenID)
    {
        CurSceneId = (int)secenID;
        QKDot.Instance.RecordDot("SvrLoadScene");
        NeedLoadScene = true;
        DebugLog($"LoadScene CanProcessMsg:{NetworkSystem.Instance.CanProcessMsg}");
        JsonData paramDic = new JsonData();
        paramDic["scene_id"] = ((int)secenID).ToString();
        SdkEvent.DotShuShuTrack("loading_start", paramDic.ToJson());
        SdkEvent.DotAdjustTrack("o61pnq");
        // Restarts the loading timer that Update advances and OnDestroy reports.
        loadingAllTime = 0f;
        canCountLoadingTime = true;
        // An unknown id is only logged, after CurSceneId and the analytics have already been
        // updated.
        Tab_SceneClass newScene = DataInstance<Tab_SceneClass>.Instance.GetDataById((int)secenID);
        if (newScene == null)
        {
            LogModule.ErrorLog("next scene not defined:" + secenID);
            return;
        }

        if (secenID == SCENE_DEFINE.SCENE_LOADINGSCENE)
        {
            LogModule.WarningLog("loading scene can not be loaded");
            return;
        }

        Tab_SceneClass runningScence = DataInstance<Tab_SceneClass>.Instance.GetDataById(GameManager.gameManager.RunningScene);
        // In TiShen3 mode, leaving a type-2 scene whose CopySceneID is between 2200 and 2209 ends
        // the new-character state.
        if (Utils.IsNewTiShen3() && runningScence != null && runningScence.Type == 2 && runningScence.CopySceneID >= 2200 && runningScence.CopySceneID <= 2209)
        {
            GameManager.gameManager.IsNewCharacter = false;
            DotUtil.Inst.TishenDot(11013);
        }

        // The previous target is captured before it is overwritten, for the repeat check below.
        SCENE_DEFINE lastSceneId = m_nextSceneID;
        GameManager.gameManager.RunningScene = (int)SCENE_DEFINE.SCENE_LOADINGSCENE;
        m_nextSceneID = secenID;
        m_nextSceneName = newScene.ResName;
        m_SceneInfo = newScene;
        // A repeat request for the same nonzero scene skips the reload: RunningScene is restored,
        // messages resume, the objects and main UI are refreshed and leftover drop boards are
        // cleared. No loading window is involved.
        if (m_nextSceneID != 0 && lastSceneId == secenID)
        {
            GameManager.gameManager.RunningScene = (int)m_nextSceneID;
            NetworkSystem.Instance.CanProcessMsg = true;
            Singleton<ObjManager>.Instance.OnChaneScene();
            UIManager.ShowMainUI();
            GameManager.gameManager.ShowCameraEffect();
            CEventManager.Instance.FireEvent(EEventType.Event_ShowHideLeftMissionPanel, GameManager.gameManager.CheckIsSceneCopyMap());
            CEventManager.Instance.FireEvent(EEventType.Event_MiniMapLogicInit);
            Singleton<ObjManager>.Instance.MainPlayer.GoToBossOnEnterScene(); 
            if (GameManager.gameManager.ActiveScene.DropItemBoardRoot != null && GameManager.gameManager.ActiveScene.DropItemBoardRoot.transform.childCount > 0)
            {
                NGUITools.DestroyChildren(GameManager.gameManager.ActiveScene.DropItemBoardRoot.transform);
            }
        }
        else
        {
            UIManager.CloseUI(UIInfo.ShopMallUI);
            UIManager.CloseUI(UIInfo.GarderStarUpTipUI);
            // Scene 0 is the one the code treats as login; see the PreLoadLoginUI call below and
            // the LoginUI branch in LoadSceneFromBundle.
            if (secenID != 0)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_StopAcRedBagEffect);
            }

            if (UIManager.GetUIByUIInfo(UIInfo.NewbieTaskBonusTipUI) != null)
            {
                UIManager.CloseUI(UIInfo.NewbieTaskBonusTipUI);
            }

            CEventManager.Instance.FireEvent(EEventType.Event_SetUiModelFalse);
            GameManager.Instance.PreLoadMgr.PreloadLoadingBGTex(m_SceneInfo.LoadingPath);
            CEventManager.Instance.FireEvent(EEventType.Event_GoToCopySceneChangeScene); 
            // A live window restarts its coroutine directly. Otherwise ShowUI creates one, and its
            // Awake and Start pick up NeedLoadScene.
            if (inst != null)
            {
                inst.BeginLoadScene();
            }
            else
            {
                UIManager.ShowUI(UIInfo.LoadingUI);
            }

            // Raised for the load and lowered to BelowNormal when LoadSceneFromBundle finishes.
            Application.backgroundLoadingPriority = ThreadPriority.High;
            if (m_nextSceneID == 0)
            {
                GameManager.gameManager.PreLoadMgr.PreLoadLoginUI();
            }

            GameManager.gameManager.BeforeChangeScene();
            IsLoading = true;
            GfxLogicBrige.Instance.IsSceneLoading = true;
            GameManager.gameManager.SoundManager.StopAllSoundEffect();
        }
    }

    /// <summary>
    /// Called from Awake; it consumes NeedLoadScene once so the load starts a single time.
    /// </summary>
    private void Start()
    {
        DebugLog("Start");
        if (NeedLoadScene)
        {
            BeginLoadScene();
            NeedLoadScene = false;
        }
    }

    private void BeginLoadScene()
    {
        DebugLog("BeginLoadScene");
        AddAndProcessCoroutine(LoadScene());
    }

    /// <summary>
    /// First loading stage: clears the old UI state, waits for tables and data, then queues the
    /// scene bundle. Progress targets are 40, 45 and 60.
    /// </summary>
    private IEnumerator LoadScene()
    {
        SetUpdateProgress(m_fCurProgress, 40f);
        QKDot.Instance.RecordDot("DLSceneRes");
        // The first child is hidden while pop-ups are closed and shown again further down.
        base.transform.GetChild(0).gameObject.SetActive(value: false);
        // Waits at most 60 frames for pending bundle loads, so a busy loader cannot hold up the
        // load forever.
        int nCount = 60;
        while (GameManager.gameManager.ABManager.isCurrentLoading && nCount-- > 0)
        {
            yield return new WaitForEndOfFrame();
        }

        if (UIManager.Instance()._mainCam != null)
        {
            UIManager.Instance()._mainCam.gameObject.SetActive(value: false);
        }

        // If a cached UI contains fitting, its state is reset now; if only a pop-up does, the
        // reset is flagged for later.
        if (UIManager.Instance().bCacheUIContainFitting())
        {
            Singleton<FittingManager>.Instance.ResetAllState(); 
        }
        else if (UIManager.Instance().bPopUIContainFitting())
        {
            Singleton<FittingManager>.Instance.IsNeedReset = true;
        }

        UIManager.Instance().CloseAllPopUI();
        if (UIManager.GetUIByUIInfo(UIInfo.GuideActionUI) != null)
        {
            UIManager.CloseUI(UIInfo.GuideActionUI);
        }

        base.transform.GetChild(0).gameObject.SetActive(value: true);
        CEventManager.Instance.FireEvent(EEventType.Event_SceneChange);
        // Releases the previous scene's bundle loader before a new scene task replaces it.
        if (m_SceneLoadTask != null && m_SceneLoadTask.m_ABLoader != null)
        {
            m_SceneLoadTask.m_ABLoader.Release();
        }

        // One-time common setup, done on the first load only.
        if (!GameManager.gameManager.IsCommonInit)
        {
            GameManager.gameManager.IsCommonInit = true;
            GameManager.gameManager.InitAfterLoadPublicTxt();
            GameManager.gameManager.PreLoadMgr.PreloadInLoading();
        }

        using (new OcWatchDog("BeginLoadPreGameTxt3"))
        {
            ResourceManager.BeginLoadPreGameTxt3();
            // Blocks until every table is read; the table loader is dropped afterwards.
            while (!GameManager.IsFinishReadTables)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        if (TablesLoadTask.m_abLoader != null)
        {
            GameManager.gameManager.ABManager.RemoveLoader(TablesLoadTask.m_abLoader); 
        }

        DataOpt.Init();
        SetUpdateProgress(m_fCurProgress, 45f);
        // DataOpt.Init may finish later, so progress stays at 45 until IsInit is true.
        while (!DataOpt.IsInit)
        {
            yield return new WaitForEndOfFrame();
        }

        SetUpdateProgress(m_fCurProgress, 60f);
        GameManager.gameManager.PlayerDataPool.InitRMBRedDic();
        AssetBundleManager ABMgr = GameManager.gameManager.ABManager;
        if (PreloadMainUIRes)
        {
            GameManager.gameManager.PreLoadMgr.PreLoadMainUI();
            PreloadMainUIRes = false;
            nCount = 60;
            DebugLog($"开始加载主界面，loading:{ABMgr.isCurrentLoading}");
            while (GameManager.gameManager.ABManager.isCurrentLoading && nCount-- > 0)
            {
                yield return new WaitForEndOfFrame();
            }       

            DebugLog("主界面加载完成");
        }

        GameManager.gameManager.CheckAndCleanUnUseObj();//加载新场景之前清理无用对象
        // Stays empty if the scene row is missing, and the task is still queued with that path.
        string scenePath = "";
        Tab_SceneClass sceneInfo = DataInstance<Tab_SceneClass>.Instance.GetDataById((int)m_nextSceneID);
        if (sceneInfo != null)
        {
            scenePath = sceneInfo.Path + "/" + m_nextSceneName;
        }

        DebugLog($"开始加载场景 {scenePath}  loading:{ABMgr.isCurrentLoading} ");
        // When the bundle is ready, the task calls OnSceneLoad, which continues in
        // LoadSceneFromBundle.
        m_SceneLoadTask = new SceneLoadTask(scenePath, OnSceneLoad, m_nextSceneName);
        GameManager.gameManager.ABManager.AddLoadTask(m_SceneLoadTask);
        if (Utils.IsCollectEditorRes())
        {
            ResTool.RecordRes("Assets" + scenePath + ".unity");
        }
    }

    private void OnSceneLoad(string sceneName)
    {
        AddAndProcessCoroutine(LoadSceneFromBundle());
    }

    /// <summary>
    /// Second loading stage: activates the scene with progress targets 70, 75, 80 and 100, then
    /// hands control to the new scene's UI and closes the window.
    /// </summary>
    private IEnumerator LoadSceneFromBundle()
    {
        SetUpdateProgress(m_fCurProgress, 70f);
        QKDot.Instance.RecordDot("SceneRedLoaded");
        AssetBundleManager ABMgr = GameManager.gameManager.ABManager;
        DebugLog($"场景资源加载完毕loading:{ABMgr.isCurrentLoading}");
        // RunningScene points at the new scene before activation, and the scene-change event fires
        // a second time for it.
        GameManager.gameManager.RunningScene = (int)m_nextSceneID;
        CEventManager.Instance.FireEvent(EEventType.Event_SceneChange);
        GameManager.Instance.SoundManager.UnLoadBGMCache();
        GameManager.gameManager.PreLoadMgr.UnLoadCreatePreloadRes();
        // Newborn resources are preloaded once, only when the current build index is 0, the target
        // id is above 1 and the flag is still set.
        if (SceneManager.GetActiveScene().buildIndex == 0 && (int)m_nextSceneID > 1 && GameManager.Instance.PreLoadMgr.IsNewBorn)
        {
            GameManager.Instance.PreLoadMgr.IsNewBorn = false;
            GameManager.Instance.PreLoadMgr.PreloadNewbornRes();
        }

        DebugLog($"LoadSceneFromBundle 1 开始激活场景 loading:{ABMgr.isCurrentLoading}");
        yield return new WaitForEndOfFrame();
        AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(m_nextSceneName);
        QKDot.Instance.RecordDot("ActiveSecene");
        // With activation held back, Unity stops the async progress at 0.9 until
        // allowSceneActivation is set, so the loop below waits for 0.9 rather than isDone.
        asyncOperation.allowSceneActivation = false;
        yield return new WaitForEndOfFrame();
        DebugLog($"LoadSceneFromBundle 场景LoadSceneAsync完毕 loading:{ABMgr.isCurrentLoading}");
        // nFails counts frames in which progress is not above fLastProgress; after more than 30
        // such frames the wait ends anyway.
        int nFails = 0;
        float fLastProgress = 0f;
        yield return new WaitForEndOfFrame();
        while (asyncOperation.progress < 0.9f)
        {
            if (fLastProgress < asyncOperation.progress)
            {
                nFails = 0;
            }
            else if (++nFails > 30)
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        SetUpdateProgress(m_fCurProgress, 75f);
        QKDot.Instance.RecordDot("WaitDLOtherRes");
        DebugLog($"LoadSceneFromBundle 3 loading:{ABMgr.isCurrentLoading}");
        // Waits up to 5 s for other bundle loads and for the bar to reach 75 before the scene is
        // activated.
        float fWaitSec = 5f;
        while (ABMgr.isCurrentLoading || m_fCurProgress < m_fToProgress)
        {
            if ((fWaitSec -= UnityEngine.Time.deltaTime) < 0f)
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        // Activation is released only after that wait, then the loop waits for isDone.
        asyncOperation.allowSceneActivation = true;
        SetUpdateProgress(m_fCurProgress, 80f);
            
        while (!asyncOperation.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        QKDot.Instance.RecordDot("AllReady");
        DebugLog($"LoadSceneFromBundle 4 curAsync.isDone，等待进度条走完 loading:{ABMgr.isCurrentLoading}");
        if (PreadLoadSkillRes)
        {
            DebugLog($"开始加载主角技能资源 loading:{ABMgr.isCurrentLoading}");
            GameManager.Instance.PreLoadMgr.PreloadAllSkillResouce();
            PreadLoadSkillRes = false;
        }

        // Ten steps make the last stretch quick. From 80, the speed is (100 − 80) / 10 = 2 per 0.1
        // s tick, so the bar reaches 100 in about 1 s.
        SetUpdateProgress(m_fCurProgress, 100f, 10);
        while (m_fCurProgress < m_fToProgress && m_fToProgress > displayProgress)
        {
            yield return new WaitForEndOfFrame();
        }

        CEventManager.Instance.FireEvent(EEventType.Event_ShowHideLeftMissionPanel, GameManager.gameManager.CheckIsSceneCopyMap());
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut);
        CEventManager.Instance.FireEvent(EEventType.Event_MiniMapLogicInit);
        CEventManager.Instance.FireEvent(EEventType.Event_LoadingEnd);
        CEventManager.Instance.FireEvent(EEventType.Event_OnSceneLoadEnd);
        CEventManager.Instance.FireEvent(EEventType.Event_ResetInheritBtn);
        int tempCopySceneId = GameManager.gameManager.PlayerDataPool.CopySceneId;

        if (GameManager.gameManager.PlayerDataPool.CopySceneId > 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenCSRankUI, tempCopySceneId);
        }

        // Only the first matching branch runs: login scene, TiShen3 new character, custom TiShen,
        // new TiShen, and finally the first-fight UI if mission 10 is not done.
        if (GameManager.gameManager.RunningScene == 0)
        {
            GameManager.gameManager.IsSDKOnSwitchUserWhileLoading = false;
            UIManager.ShowUI(UIInfo.LoginUI);
        }
        // 新版体审3.0的新人流程， 主固地图
        else if (Utils.IsNewTiShen3() && GameManager.gameManager.IsNewCharacter && DataInstance<Tab_SceneClass>.Instance.GetDataById(GameManager.gameManager.RunningScene).Type == 0)
        {
            UIManager.ShowUI(UIInfo.NewFlyingRoleCutsceneUI);
            // This wait delays everything below, including clearing IsLoading and closing the
            // window, by 5 s.
            yield return new WaitForSeconds(5.0f);
            CameraLogic.Set3DMode(false);
        }
        // 新版体审 CA地图自动挂机
        else if (Utils.IsCustomTiShen())
        {
            GameManager.AutoCombat = false;
            GameManager.gameManager.AutoSearch.IsAutoSearching = GameManager.gameManager.IsAutoCombat = false;
            Tab_SceneClass curTab = DataInstance<Tab_SceneClass>.Instance.GetDataById(GameManager.gameManager.RunningScene);
            // For custom TiShen, auto combat is switched off first. Scenes of type 2 turn it back
            // on after 1.5 s; other scenes show the fast UI instead.
            if (curTab.Type != 2)
            {
                UIManager.ShowUI(UIInfo.NewFastUI);
            }
            else
            {
                UIManager.CloseUI(UIInfo.NewFastUI);
                StartCoroutineManager.inst.StartCoroutine(DelayAutoCombat());
                CEventManager.Instance.FireEvent(EEventType.Event_OpenMiniMapBossScene);
            }
        }
        // 新版体审 主固地图自动挂机
        else if (Utils.IsNewTiShen())
        {
            GameManager.AutoCombat = false;
            GameManager.gameManager.AutoSearch.IsAutoSearching = GameManager.gameManager.IsAutoCombat = false;
            Tab_SceneClass curTab = DataInstance<Tab_SceneClass>.Instance.GetDataById(GameManager.gameManager.RunningScene);
            if (curTab.Type != 2)
            {
                UIManager.ShowUI(UIInfo.NewFlyingRoleCutsceneUI);
            }
            else
            {
                UIManager.CloseUI(UIInfo.NewFlyingRoleCutsceneUI);
                StartCoroutineManager.inst.StartCoroutine(OpenFlyCutUI());
            }
        }
        else if (!Utils.IsNewTiShen3() && !GameManager.gameManager.MissionManager.IsMissionHaveDone(10))
        {
            UIManager.ShowUI(UIInfo.FirstFightUI);
        }

        DebugLog($"LoadSceneFromBundle 5 loading:{ABMgr.isCurrentLoading}");
        // Scenes without the boss movie stop the timer and show 100%. Others show 85% and keep
        // counting until the window is destroyed.
        if (!DataInstance<Tab_SceneClass>.Instance.GetDataById(GameManager.gameManager.RunningScene).IsShowBossMov)
        {
            canCountLoadingTime = false;
            SetLoadingProgress(100.0f);
        }
        else
        {
            SetLoadingProgress(85.0f);
        }

        yield return new WaitForEndOfFrame();
        Application.backgroundLoadingPriority = ThreadPriority.BelowNormal;
        // Puts the UI camera above the scene's cameras once the new scene is active.
        GameObject.Find("UI Root").GetComponentInChildren<Camera>().depth = 3f;
        AddAndProcessCoroutine(WarmPvpScene());
        // The loading state is released here, so queued network messages are processed from this
        // point on.
        IsLoading = false;
        GfxLogicBrige.Instance.IsSceneLoading = false;
        NetworkSystem.Instance.CanProcessMsg = true;
        GameManager.IsDelayProcessMsg = false;
        // In TiShen3, a character that is not new, arriving on a type-0 scene without mission 10
        // done, is given mission 10 and a behaviour log with id 4.
        if (Utils.IsNewTiShen3() && !GameManager.gameManager.IsNewCharacter && DataInstance<Tab_SceneClass>.Instance.GetDataById(GameManager.gameManager.RunningScene).Type == 0 && !GameManager.gameManager.MissionManager.IsMissionHaveDone(10)) 
        {
            GameManager.Instance.MissionManager.AcceptFirstMission(10);
            CG_PrintBehaviorLog printBehaviorLog = new CG_PrintBehaviorLog();
            printBehaviorLog.LogId = 4;
            NetworkSystem.Instance.SendMessage(printBehaviorLog);

            // 出生之后直接隐藏欢迎发言，不出现播放气泡
            GameManager.gameManager.PlayerDataPool.IsWelcomePanelClose = true;
            CEventManager.Instance.FireEvent(EEventType.Event_InitMiniMapTip);
        }

        GameManager.gameManager.GameSettingManager.ResetEffectNum();
        GameManager.gameManager.GuideManager.OnUIChange();
        // A newly gained artifact or destiny replaces any open artifact page with the obtain UI.
        if (GameManager.gameManager.PlayerDataPool.ArtifactData.GetNewArtifactId > 0)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.ArtifactPageUI) != null)
            {
                UIManager.CloseUI(UIInfo.ArtifactPageUI);
            }

            UIManager.ShowUI(UIInfo.ObtainArtifactUI);
        }
        else if (GameManager.gameManager.PlayerDataPool.ArtifactData.GetNewDestinyId > 0)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.ArtifactPageUI) != null)
            {
                UIManager.CloseUI(UIInfo.ArtifactPageUI);
            }

            UIManager.ShowUI(UIInfo.ObtainArtifactUI);
        }

        DebugLog("LoadSceneFromBundle End");
        QKDot.Instance.RecordDot("EnterWorld");
        // The window stays open only when the scene shows the boss movie and story resources are
        // present.
        if (!DataInstance<Tab_SceneClass>.Instance.GetDataById(GameManager.gameManager.RunningScene).IsShowBossMov || !Singleton<StoryManager>.Instance.IsStoryRes)
        {
            UIManager.CloseUI(UIInfo.LoadingUI);
        }

        NetworkSystem.Instance.canReconnect = true;
    }

    /// <summary>
    /// After 1.5 s, shows an OK box whose button opens TmpNewFlyCutUI.
    /// </summary>
    private IEnumerator OpenFlyCutUI()
    {
        yield return new WaitForSeconds(1.5f);
        string szMsg = "[000000]Stamina is not enough[-]";
        string btnName = "Get";
        MessageBoxLogic.OpenOKBox(szMsg, null, delegate
        {
            UIManager.ShowUI(UIInfo.TmpNewFlyCutUI);
        }, NGUIText.Alignment.Center, btnName);
    }

    /// <summary>
    /// Turns all the auto-combat flags back on 1.5 s after LoadSceneFromBundle cleared them.
    /// </summary>
    private IEnumerator DelayAutoCombat()
    {
        yield return new WaitForSeconds(1.5f);
        GameManager.AutoCombat = true;
        GameManager.gameManager.AutoSearch.IsAutoSearching = GameManager.gameManager.IsAutoCombat = true;
    }

    /// <summary>
    /// Restarts the animation from fFrom and splits the distance into step ticks of 0.1 s. For
    /// example, 45 → 60 with 30 steps is 0.5 per tick, about 3 s. Any earlier target not yet
    /// reached is dropped.
    /// </summary>
    private void SetUpdateProgress(float fFrom, float fTo, int step = 30)
    {
        m_fCurProgress = fFrom;
        m_fToProgress = fTo;
        m_fDeltaUpdate = 0f;
        m_fProgressSpeed = (fTo - fFrom) / step;
    }

    /// <summary>
    /// Animates the bar toward the target and counts loading time. The accumulator fires at most
    /// one tick per frame, adding m_fProgressSpeed; a tick that would pass the target is clamped to
    /// it.
    /// </summary>
    public override void Update()
    {
        if (m_fCurProgress < m_fToProgress && m_fToProgress > displayProgress)
        {
            m_fDeltaUpdate += UnityEngine.Time.deltaTime * progressStep;
            if (m_fDeltaUpdate > 0.1f)
            {
                m_fDeltaUpdate -= 0.1f;
                m_fCurProgress += m_fProgressSpeed;
                if (m_fCurProgress < m_fToProgress)
                {
                    // Only in-between values are kept in displayProgress; reaching the target
                    // leaves it at the previous tick.
                    displayProgress = m_fCurProgress;
                    SetLoadingProgress(m_fCurProgress);
                }
                else
                {
                    SetLoadingProgress(m_fToProgress);
                    m_fCurProgress = m_fToProgress;
                }
            }
        }

        if (canCountLoadingTime)
        {
            // Time is kept in milliseconds.
            loadingAllTime += UnityEngine.Time.deltaTime * 1000f;
        }
    }

    /// <summary>
    /// Fires the minimap tip event 0.1 s after loading ends.
    /// </summary>
    private IEnumerator WarmPvpScene()
    {
        yield return new WaitForSeconds(0.1f);
        CEventManager.Instance.FireEvent(EEventType.Event_InitMiniMapTip);
    }

    /// <summary>
    /// The parameter hides the field of the same name, so the field is not changed here. Sliders
    /// get the truncated whole percent: 57.8 gives 0.57 and the text "57%".
    /// </summary>
    private void SetLoadingProgress(float displayProgress)
    {
        m_progressSlider.value = (int)displayProgress / 100.0f;
        m_AnimSlider.value = (int)displayProgress / 100.0f;
        m_ProgressTxt.text = $"{Mathf.FloorToInt(displayProgress)}%";
        CEventManager.Instance.FireEvent(EEventType.Event_SetLoadingProgress, (int)displayProgress);
    }

    /// <summary>
    /// Stops the timer and reports the finished scene and its duration in milliseconds. It also
    /// clears the static window links, and returns to login if the SDK switched users during the
    /// load.
    /// </summary>
    public override void OnDestroy()
    {
        canCountLoadingTime = false;
        JsonData param = new JsonData();
        param["finish_scene_id"] = ((int)m_nextSceneID).ToString();
        param["duration"] = (long)loadingAllTime;
        SdkEvent.DotShuShuTrack("loading_finish", param.ToJson());
        SdkEvent.DotAdjustTrack("vy8hua");
        inst = null;
        NeedLoadScene = false;
        if (GameManager.gameManager.IsSDKOnSwitchUserWhileLoading)
        {
            GameManager.gameManager.IsSDKOnSwitchUserWhileLoading = false;
            GameManager.gameManager.BackToLogin();
        }
    }
}
