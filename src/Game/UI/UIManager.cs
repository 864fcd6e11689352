using System;
using System.Collections.Generic;
using UnityEngine;

// opens the screens of the UI table: loads the prefab under its layer root and attaches the screen's class
public class UIManager
{
    static UIManager s_Instance;
    public static UIManager Instance()
    {
        return s_Instance ?? (s_Instance = new UIManager());
    }

    readonly Dictionary<int, GameObject> m_Opened = new Dictionary<int, GameObject>();
    readonly Dictionary<int, int> m_CacheUIInfo = new Dictionary<int, int>();
    readonly List<int> m_ShownIds = new List<int>();

    // "RRGGBB" or "RRGGBBAA", optionally in [] or after #; white when it is not a colour
    public Color getColorByString(string strColor)
    {
        if (string.IsNullOrEmpty(strColor))
        {
            return Color.white;
        }
        strColor = strColor.Trim('[', ']', '#');
        uint value;
        if ((strColor.Length != 6 && strColor.Length != 8) || !uint.TryParse(strColor, System.Globalization.NumberStyles.HexNumber, null, out value))
        {
            return Color.white;
        }
        if (strColor.Length == 6)
        {
            value = (value << 8) | 0xFF;
        }
        return new Color((value >> 24) / 255f, (value >> 16 & 0xFF) / 255f, (value >> 8 & 0xFF) / 255f, (value & 0xFF) / 255f);
    }

    public static GameObject CreateEmptyNode(GameObject parent)
    {
        GameObject node = new GameObject("EmptyNode");
        node.transform.SetParent(parent.transform, false);
        node.layer = parent.layer;
        return node;
    }

    // an attribute's name (Tab_AttrBase)
    public static string GetAttrNameById(int attrId)
    {
        Tab_AttrBase attr = DataInstance<Tab_AttrBase>.Instance.GetDataById(attrId);
        return attr != null ? attr.Name : "";
    }

    // an attribute's value as shown: the attributes of this program are plain numbers
    public static string GetAttrValueTxt(int value, EPropertyType type)
    {
        return value.ToString();
    }

    // colour: "[RRGGBB]" or "[RRGGBBAA]"
    public static void SetLabelColor(UILabel label, string color)
    {
        label.color = Instance().getColorByString(color);
    }

    // "have/need", have in green when enough, else in red
    public static void SetItemNumLabelByTowColor(UILabel label, int have, int need)
    {
        label.text = (have >= need ? "[34BA45]" : "[FF5D6B]") + have + "[-]/" + need;
        label.gameObject.SetActive(true);
    }

    public static void SetLabel(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }

    public static void SetSprite(UISprite sprite, string spriteName)
    {
        if (sprite != null)
        {
            sprite.spriteName = spriteName;
        }
    }

    public static void SetCardIcon(UISprite sprite, string iconName)
    {
        SetSprite(sprite, iconName);
    }

    public static string GetUIDir(string path)
    {
        return "Prefab/UI/";
    }

    // the screen last shown of those still up (or being opened)
    int CurUIId()
    {
        for (int i = m_ShownIds.Count - 1; i >= 0; i--)
        {
            GameObject go;
            if (!m_Opened.TryGetValue(m_ShownIds[i], out go) || (go != null && go.activeSelf))
            {
                return m_ShownIds[i];
            }
        }
        return -1;
    }

    // what the screen last shown of those still up keeps for its next opening (its tab); -1 when nothing
    public static int GetCacheUIInfo()
    {
        int info;
        return Instance().m_CacheUIInfo.TryGetValue(Instance().CurUIId(), out info) ? info : -1;
    }

    public static void AddCacheUIInfo(int info)
    {
        Instance().m_CacheUIInfo[Instance().CurUIId()] = info;
    }

    // what a screen keeps for its next opening, set before it is shown
    public static void AddCacheUIInfoToUI(int uiId, int info)
    {
        Instance().m_CacheUIInfo[uiId] = info;
    }

    public static void ShowUI(int id, Action<bool, object[]> callback = null, params object[] param)
    {
        var go = Instance().Show(id);
        if (callback != null)
        {
            callback(go != null, param);
        }
    }

    public static void CloseUI(int id)
    {
        GameObject go;
        Instance().m_ShownIds.Remove(id);
        if (Instance().m_Opened.TryGetValue(id, out go))
        {
            Instance().m_Opened.Remove(id);
            var comp = go != null ? ComponentFactory.Inst.GetComponent<ComponentBase>(go) : null;
            if (comp != null)
            {
                comp.OnRecle();
            }
            UnityEngine.Object.Destroy(go);
        }
    }

    // the screens under the tip layer go
    public static void CloseAllTipUI()
    {
        foreach (var id in new List<int>(Instance().m_Opened.Keys))
        {
            var info = DataInstance<Tab_UIInfo>.Instance.GetDataById(id);
            if (info != null && info.Root == "TipUIRoot")
            {
                CloseUI(id);
            }
        }
    }

    // a tap on the scene is ignored while a pop-up screen or a message box is up
    public static bool IsFilterInput()
    {
        foreach (var pair in Instance().m_Opened)
        {
            var info = DataInstance<Tab_UIInfo>.Instance.GetDataById(pair.Key);
            if (pair.Value != null && pair.Value.activeSelf && info != null && (info.Root == "PopUIRoot" || info.Root == "MessageUIRoot"))
            {
                return true;
            }
        }
        return false;
    }

    public void CloseOrOpenAutoFindWayUI(bool bOpen)
    {
    }

    public Camera _mainCam
    {
        get { return Camera.main; }
    }

    public static void ShowMainUI()
    {
        ShowUI((int)UIDefine.UIID_MAIN);
    }

    // the screens under the pop-up root that are up
    List<int> GetOpenedPopUI()
    {
        var ids = new List<int>();
        foreach (var pair in m_Opened)
        {
            var info = DataInstance<Tab_UIInfo>.Instance.GetDataById(pair.Key);
            if (pair.Value != null && pair.Value.activeSelf && info != null && info.Root == "PopUIRoot")
            {
                ids.Add(pair.Key);
            }
        }
        return ids;
    }

    // the screens kept hidden for their next ShowUI
    List<int> GetCachedUI()
    {
        var ids = new List<int>();
        foreach (var pair in m_Opened)
        {
            if (pair.Value == null || !pair.Value.activeSelf)
            {
                ids.Add(pair.Key);
            }
        }
        return ids;
    }

    // the fitting room is on while a hidden screen is kept
    public bool bCacheUIContainFitting()
    {
        return Singleton<FittingManager>.Instance.IsFitting && GetCachedUI().Count > 0;
    }

    // the fitting room is on while a pop-up screen is up
    public bool bPopUIContainFitting()
    {
        return Singleton<FittingManager>.Instance.IsFitting && GetOpenedPopUI().Count > 0;
    }

    public void CloseAllPopUI()
    {
        foreach (var id in GetOpenedPopUI())
        {
            CloseUI(id);
        }
    }

    // a scene change lets the hidden screens go
    public void OnChangeScene()
    {
        foreach (var id in GetCachedUI())
        {
            CloseUI(id);
        }
    }

    public static GameObject GetUIByUIInfo(int id)
    {
        GameObject go;
        return Instance().m_Opened.TryGetValue(id, out go) && go != null ? go : null;
    }

    GameObject Show(int id)
    {
        var go = GetUIByUIInfo(id);
        if (go != null)
        {
            m_ShownIds.Remove(id);
            m_ShownIds.Add(id);
            go.SetActive(true);
            return go;
        }
        var info = DataInstance<Tab_UIInfo>.Instance.GetDataById(id);
        if (info == null)
        {
            LogModule.ErrorLog("ShowUI: no UI " + id);
            return null;
        }
        var type = typeof(UIManager).Assembly.GetType(info.Script);
        var prefab = Resources.Load<GameObject>(GetUIDir(info.Path) + info.Path);
        if (type == null || prefab == null)
        {
            LogModule.ErrorLog("ShowUI: screen " + info.Script + " (" + id + ") is not available");
            return null;
        }
        m_ShownIds.Remove(id);
        m_ShownIds.Add(id);
        go = UnityEngine.Object.Instantiate(prefab, GameObject.Find("UI Root/" + info.Root).transform);
        go.name = prefab.name;
        m_Opened[id] = go;
        ComponentFactory.Inst.Create(type, go).OnReUse();
        return go;
    }
}
