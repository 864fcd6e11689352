using System.Collections.Generic;
using UnityEngine;

// a resource load queued on ABManager, run on the next frame
public class LoadTask
{
    public string m_Path;
    public bool Finished;
    public UnityEngine.Object m_Asset;

    public virtual void Execute()
    {
        Load();
    }

    public void Load()
    {
        m_Asset = ResourceLoadDel.Load(m_Path);
        Finished = true;
    }

    // a new instance of the loaded prefab, named as it; none when the prefab is missing or the object that asked is gone
    protected GameObject Instantiate(string what, GameObject owner)
    {
        GameObject prefab = m_Asset as GameObject;
        if (prefab == null)
        {
            LogModule.WarningLog(what + " not found: " + m_Path);
            return null;
        }
        if (owner == null)
        {
            return null;
        }
        GameObject inst = Object.Instantiate(prefab);
        inst.name = prefab.name;
        return inst;
    }
}

public class UILoadTask : LoadTask
{
    public static System.Action<UILoadTask> _actExecute;

    public override void Execute()
    {
        _actExecute(this);
    }
}

public class StoryAnimationLoadTask : LoadTask
{
    public static System.Action<StoryAnimationLoadTask> _actExecute;

    public override void Execute()
    {
        _actExecute(this);
    }
}

public class SoundLoadtask : LoadTask
{
    public static System.Action<SoundLoadtask> _actExecute;

    public override void Execute()
    {
        _actExecute(this);
    }
}

public class CharModelLoadTask : LoadTask
{
    public delegate void OnLoadFinish(string name, GameObject objInst, object param1, object param2, object param3);

    public static System.Action<CharModelLoadTask> _actExecute;
    public int m_Layer;
    public GameObject m_Parent;
    public OnLoadFinish m_Callback;

    public CharModelLoadTask(string path, int layer, GameObject parent, OnLoadFinish callback)
    {
        m_Path = path;
        m_Layer = layer;
        m_Parent = parent;
        m_Callback = callback;
    }

    public override void Execute()
    {
        _actExecute(this);
    }
}

// the loads the engine layer hands to the game's code: from Resources, cached by path
public class ResourceLoadDel
{
    static readonly Dictionary<string, UnityEngine.Object> s_Cache = new Dictionary<string, UnityEngine.Object>();

    public static void Init()
    {
        s_Cache.Clear();
    }

    public static UnityEngine.Object Load(string path)
    {
        UnityEngine.Object asset;
        if (!s_Cache.TryGetValue(path, out asset))
        {
            s_Cache[path] = asset = Resources.Load(path);
        }
        return asset;
    }

    public static void OnLoadUI(UILoadTask task)
    {
        task.Load();
    }

    public static void OnLoadStoryAnimation(StoryAnimationLoadTask task)
    {
        task.Load();
    }

    public static void OnLoadSound(SoundLoadtask task)
    {
        task.Load();
    }

    public static void OnLoadModel(CharModelLoadTask task)
    {
        task.Load();
        var prefab = task.m_Asset as GameObject;
        if (prefab == null)
        {
            LogModule.WarningLog("model not found: " + task.m_Path);
            return;
        }
        var inst = UnityEngine.Object.Instantiate(prefab, task.m_Parent != null ? task.m_Parent.transform : null);
        inst.layer = task.m_Layer;
        if (task.m_Callback != null)
        {
            task.m_Callback(prefab.name, inst, null, null, null);
        }
    }
}

// runs the queued load tasks; with no asset bundles here (IsABMod false) every load comes from Resources
public class AssetBundleManager
{
    public bool IsABMod;
    readonly List<LoadTask> m_Tasks = new List<LoadTask>();

    public bool isCurrentLoading
    {
        get { return m_Tasks.Count > 0; }
    }

    public void AddLoadTask(LoadTask task)
    {
        m_Tasks.Add(task);
    }

    public T GetAsset<T>(string pack, string name) where T : UnityEngine.Object
    {
        return IsABMod ? Resources.Load<T>(pack + "/" + name) : null;
    }

    // drops a loader that is no longer needed: its bundle is released
    public void RemoveLoader(AssetBundleLoader loader)
    {
        loader.Release();
    }

    public void Update()
    {
        var tasks = m_Tasks.ToArray();
        m_Tasks.Clear();
        foreach (var task in tasks)
        {
            task.Execute();
        }
    }
}

// a bundle's loader: with no asset bundles here it keeps the bundle's life time only
public class AssetBundleLoader
{
    public BundleInfo bundleInfo = new BundleInfo();

    public void Release()
    {
        bundleInfo.minLifeTime = 0;
    }
}

public class BundleInfo
{
    public float minLifeTime;

    public void ResetChildLifeTimeAfterPreload(float lifeTime)
    {
        minLifeTime = lifeTime;
    }
}

// a preload that keeps the asset loaded for a while
public class PreloadRsTask : LoadTask
{
    public AssetBundleLoader ABLoader = new AssetBundleLoader();

    public AssetBundleLoader m_ABLoader
    {
        get { return ABLoader; }
    }

    public PreloadRsTask(string path, int lifeTime)
    {
        m_Path = path;
        ABLoader.bundleInfo.minLifeTime = lifeTime;
    }
}

// loads a scene: with no asset bundles here a scene is only a name, handed to the callback
public class SceneLoadTask : LoadTask
{
    public AssetBundleLoader m_ABLoader = new AssetBundleLoader();
    public string m_SceneName;
    readonly System.Action<string> m_Callback;

    public SceneLoadTask(string path, System.Action<string> callback, string sceneName)
    {
        m_Path = path;
        m_Callback = callback;
        m_SceneName = sceneName;
    }

    public override void Execute()
    {
        Finished = true;
        if (m_Callback != null)
        {
            m_Callback(m_SceneName);
        }
    }
}

// loads a texture from Resources into a UITexture; without the art the UITexture keeps what it shows
public class TexutrueLoadTask : LoadTask
{
    readonly UITexture m_UITexture;

    public TexutrueLoadTask(string path, UITexture uiTexture)
    {
        m_Path = path;
        m_UITexture = uiTexture;
    }

    public override void Execute()
    {
        Texture texture = Resources.Load<Texture>(m_Path);
        m_Asset = texture;
        Finished = true;
        if (texture != null && m_UITexture != null)
        {
            m_UITexture.mainTexture = texture;
        }
    }
}

// the tables' load: they are read from the table files, so no bundle loader is kept
public class TablesLoadTask
{
    public static AssetBundleLoader m_abLoader;
}
