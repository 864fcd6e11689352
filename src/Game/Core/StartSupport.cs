using System;
using System.Collections.Generic;
using UnityEngine;

// timing points of the start, logged
public class QKDot
{
    static QKDot s_Instance;
    public static QKDot Instance
    {
        get { return s_Instance ?? (s_Instance = new QKDot()); }
    }

    public void RecordDot(string name)
    {
        Debug.Log(string.Format("QKDot {0} {1:F2}s", name, Time.realtimeSinceStartup));
    }
}

// logs how long a step of the start took
public class OcWatchDog : IDisposable
{
    readonly string m_Name;
    readonly float m_Begin;

    public OcWatchDog(string name)
    {
        m_Name = name;
        m_Begin = Time.realtimeSinceStartup;
    }

    public static void Log(string msg)
    {
        Debug.Log("OcWatchDog " + msg);
    }

    public void Dispose()
    {
        Log(string.Format("{0} took {1:F2}s", m_Name, Time.realtimeSinceStartup - m_Begin));
    }
}

// the joystick's drag callbacks, set by the start
public class JoyStickLogic
{
    public static Action<float> _DragInSky;
    public static Action<Vector3> _DragOnLand;
    public static Action _DragStopNextSkill;
}

// background download of resources; nothing to download here
public class AutoDownloadRes
{
    public static AutoDownloadRes Inst = new AutoDownloadRes();
    public bool pause;
}

// the prefabs' texts in other languages; none are shipped, so loading ends at once
public class PrefabLangInfoMgr
{
    public static PrefabLangInfoMgr Inst = new PrefabLangInfoMgr();
    public bool IsLoad;

    public void LoadPrefabLangInfo()
    {
        IsLoad = true;
    }
}

// the UI labels' text ids resolved by the game's string table
public class UILabelStrDicDataProvider
{
    public static Func<int, string> GetStrDictionFromHotFix;
}

// the scene objects made by the game
public class ObjFactory
{
    public static List<object> allObjs = new List<object>();

    static ObjFactory s_Inst;
    public static ObjFactory Inst
    {
        get { return s_Inst ?? (s_Inst = new ObjFactory()); }
    }

    public T GetComponent<T>(GameObject go, System.Type type = null) where T : Obj_Character
    {
        return ComponentFactory.Inst.GetComponent<T>(go, type);
    }
}

public class StatisticsAPIEvenTypeID
{
    public const int PreTable = 300;
}

// device activation statistics, reported through the channel SDK
public class GameStatics
{
    public static void DeviceActivationMonitor(int id)
    {
        ChanConnector.CustomizedEvent("DeviceActivationMonitor", id.ToString(), "");
    }
}

// the hot-update config: the main server's open time is a setting
public class HotfixCfgMgr
{
    public string GetMainSvrTime()
    {
        return EnvUtils.GetSetting("MainSvrTime");
    }

    public bool IsOpenLog()
    {
        return EnvUtils.GetSetting("IsOpenLog") == "true";
    }
}

// where the bundles' source files are
public class AssetBundlePathHelper
{
    public string GetBundleSourceFile(string fileName, bool remote)
    {
        return UpdateUILogic.GetCDNURL() + "/AssetBundles/" + fileName;
    }
}

namespace Shark
{
    // how the table data is loaded
    public class DataProvider
    {
        public static bool IsDelayLoad;
        public static bool UseThreadleep = true;
    }
}
