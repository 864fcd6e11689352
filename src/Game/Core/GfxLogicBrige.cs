/*
 * One lazily created instance holds the state that the engine layer and game code exchange, while
 * the event manager and IsUse2UI are static and live apart from it. UpdateUILogic's fetches write
 * the server list, notice and maintenance texts into it, and the TiShen checks read through to
 * GameManager.
 */
using System;
using System.Collections.Generic;

// what the engine layer and the game's code share: the engine events, the fetched config texts, flags
public class GfxLogicBrige
{
    static GfxLogicBrige s_Instance;
    public static GfxLogicBrige Instance
    {
        get { return s_Instance ?? (s_Instance = new GfxLogicBrige()); }
    }

    /// <summary>
    /// Static and set up with the class, so firing events never depends on Instance having been
    /// read.
    /// </summary>
    public static GfxEventManager GfxEventManager = new GfxEventManager();
    public static bool IsUse2UI;

    public bool UseTcp = true;
    public string TxtServerList;
    public string TxtSecServerList;
    public string TxtNoticeList;
    public string TxtMaintainInfo;
    public CameraEffectManager CameraEffectManager;
    public Func<string> GetDebugMsgHandler;
    public SceneLogic SceneLogic;
    public string FirstLightMap;
    public string SecLightMap;
    public bool OutOfAutoOnMainMissionLevel;
    public string ServerName;
    public string UMID = "";
    public string DeviceSN = "";
    public string Idfa = "";
    public string GameVersion = UnityEngine.Application.version;
    public float GameStartTime;
    public bool IsSceneLoading;

    public bool IsTiShen
    {
        get { return GameManager.IsTiShenFu; }
    }

    public AssetBundleManager ABManager
    {
        get { return GameManager.gameManager.ABManager; }
    }

    public bool IsTiShenFu()
    {
        return GameManager.IsTiShenFu;
    }

    public bool IsAutoGongGao()
    {
        return !IsTiShenFu();
    }

    public void SetIsDynamicBone(bool isDynamicBone)
    {
    }

    public List<Type> GetHotfixTypes()
    {
        // Builds a new list on each call from every type in the assembly that declares this class.
        return new List<Type>(typeof(GfxLogicBrige).Assembly.GetTypes());
    }

    public void ResetAppDomin()
    {
    }
}
