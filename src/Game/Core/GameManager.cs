/*
 * Holds the game's shared state and managers, reached through the static gameManager that Awake
 * sets. Awake must run before anything uses Instance or the loaders that Awake creates, and
 * InitManagerScript then calls the timer, common string and engine event set-ups. Each frame,
 * Update drives the network, timers, queued resource loads, effects and auto search, in that
 * order. The scene methods clear old scene state before and after a change.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager
{
    public static GameManager gameManager;
    public static GameManager Instance
    {
        // Null until Awake has run on an instance.
        get { return gameManager; }
    }

    public static bool IsPreGameTxt1Finish;
    public static bool IsPreGameTxt2Finish;
    public static bool IsTiShenFu;
    public static bool IsuseProfiler;

    public static bool IsUNITY_IOS
    {
        get { return EnvUtils.IsUNITY_IOS(); }
    }

    public static bool IsUNITY_IPHONE
    {
        get { return EnvUtils.IsUNITY_IPHONE(); }
    }

    public PreLoadManager PreLoadMgr;
    public AssetBundleManager ABManager;
    public LoginData LoginInfo;
    public LoginData m_LoginData
    {
        get { return LoginInfo; }
    }
    public PlayerData PlayerDataPool;
    public ProjectorManager ProjectorManager;

    public static bool IsDelayProcessMsg;
    public static bool IsFinishReadTables;
    public static bool AutoCombat;
    public bool IsNewCharacter;
    public bool IsCommonInit;
    public RankManager RankManager = new RankManager();
    public GuildManager GuildManager = new GuildManager();
    public GuideManager GuideManager = new GuideManager();
    public bool IsSDKOnSwitchUserWhileLoading;
    public bool IsSwitchAccountByUserCenter;
    public bool IsAutoCombat;
    public bool IsUpdateBatteryStateNow;
    public SceneLogic SceneLogic;
    public ActiveScene ActiveScene = new ActiveScene();
    public AutoSearchAgent AutoSearch = new AutoSearchAgent();
    public GameSettingManager GameSettingManager = new GameSettingManager();
    public AreaItemManager AreaItemManager = new AreaItemManager();
    public PowerSavingModel PowerSavingModel = new PowerSavingModel();
    public ChatManager ChatManager = new ChatManager();
    public UpAndRedPointManager UpAndRedPointManager = new UpAndRedPointManager();
    public List<MeshControlHelper> m_MeshCtrHelpers = new List<MeshControlHelper>();
    public PillarLogicHelper PillarLogicHelper;
    public SoundManager SoundManager = new SoundManager();
    public SceneHelper SceneHelper = new SceneHelper();
    public EquipFusionManager EquipFusionManager = new EquipFusionManager();
    public MissionManager MissionManager = new MissionManager();
    public TeamManager TeamManager = new TeamManager();
    public Dictionary<int, long> CopySceneCDTime = new Dictionary<int, long>();
    public OtherPlayerData OtherPlayerData = new OtherPlayerData();
    public ServerConfig ServerCfg = new ServerConfig();
    public GroupPointsManager GroupPointsManager = new GroupPointsManager();
    public MessageTipManager MessagtTipManager = new MessageTipManager();
    public RenderTexture FakeTexture;
    public int RunningScene;
    public float RebateRate;
    public bool IsUseVoucher;
    public XingYuRacingManager XingYuRacingManager = new XingYuRacingManager();

    public void SetProjectManager(ProjectorManager projectorManager)
    {
        ProjectorManager = projectorManager;
    }

    public void Awake()
    {
        // Each call replaces the shared instance and gives it new loaders, login data and player
        // data.
        gameManager = this;
        PreLoadMgr = new PreLoadManager();
        ABManager = new AssetBundleManager();
        LoginInfo = new LoginData();
        PlayerDataPool = new PlayerData();
    }

    public void InitManagerScript()
    {
        TimerManager.Inst.Init();
        Utils.InitCommonStr();
        GfxEventHandler.RegistEvent();
    }

    public void InitGame(GameObject root)
    {
    }

    public void Update()
    {
        NetworkSystem.Instance.Update();
        TimerManager.Inst.Update();
        // The network and timers run before the load queue, so loads they queue in this frame run
        // in this same Update. Loads queued by the tasks themselves wait for the next frame,
        // because the queue is copied and cleared before it runs.
        ABManager.Update();
        EffectManager.Instance.Update();
        AutoSearch.Update();
    }

    public void LateUpdate()
    {
    }

    // the new scene is in: the mesh helpers whose objects went with the old scene are dropped
    public void OnSceneLoadEnd()
    {
        // A helper whose object was destroyed reads as null, so it is dropped along with the
        // entries that are null.
        m_MeshCtrHelpers.RemoveAll(helper => helper == null || helper.gameObject == null);
    }

    public void ShowCameraEffect()
    {
        if (GfxLogicBrige.Instance.CameraEffectManager != null)
        {
            GfxLogicBrige.Instance.CameraEffectManager.gameObject.SetActive(true);
        }
    }

    // the running scene belongs to a copy scene
    public bool CheckIsSceneCopyMap()
    {
        Tab_SceneClass scene = DataInstance<Tab_SceneClass>.Instance.GetDataById(RunningScene);
        // A scene id missing from the table gives no row and so false; a CopySceneID of zero or
        // less also counts as an ordinary scene.
        return scene != null && scene.CopySceneID > 0;
    }

    // the copy scene may not be entered again until its cool-down ends
    public bool IsCopySceneCD(int copySceneId)
    {
        long endTime;
        // The stored value is an end time. A copy scene with no entry, or with an end at or before
        // the current server time, is not cooling down: an end of 1000 still blocks at 999 and
        // frees at 1000.
        return CopySceneCDTime.TryGetValue(copySceneId, out endTime) && endTime > Shark.ServerTimeHelper.CurServerTime;
    }

    // the old scene's data and items go before another scene loads
    public void BeforeChangeScene()
    {
        ActiveScene.RelaseActiveSceneData();
        AreaItemManager.ClearAreaItem();
    }

    // the first entry into the world, the common tables read: the device settings are applied
    public void InitAfterLoadPublicTxt()
    {
        GameSettingManager.LoadLayerCullingData();
        GameSettingManager.SetTags();
    }

    // the loaded assets are let go so that what the old scene used can be freed
    public void CheckAndCleanUnUseObj()
    {
        // Clearing the load cache drops its references to loaded assets, so the collection right
        // after can reclaim them. The next load of each path goes to Resources again.
        ResourceLoadDel.Init();
        System.GC.Collect();
    }

    public void BackToLogin()
    {
        NetworkSystem.Instance.Close();
        // Auto combat is switched off along with the connection, so the next session starts
        // without it.
        IsAutoCombat = false;
        UIManager.ShowUI(UIInfo.LoginUI);
    }

    public void QuitApp()
    {
        SdkEvent.Dot(SdkEvent.EVENT_EXIT);
        ChanConnector.ExitGame();
        Application.Quit();
    }

    public void CreatePillarLogicHelper(GameObject obj1, GameObject obj2, GameObject obj3, GameObject obj4, GameObject obj5, GameObject obj6)
    {
        PillarLogicHelper = new PillarLogicHelper(obj1, obj2, obj3, obj4, obj5, obj6);
    }

    public void RemovePillarLogicHelper()
    {
        PillarLogicHelper = null;
    }

    public void OnApplicationQuit()
    {
        NetworkSystem.Instance.Close();
    }

    public void OnApplicationPause(bool pause)
    {
    }
}
