using UnityEngine;
using UnityEngine.SceneManagement;

// what the boot scene holds: the engine callbacks, the coroutine runner, the SDK's callback receiver, the UI root with its camera and layers, the fake-object stage
public class Launcher : MonoBehaviour
{
    public static readonly string[] UILayers = { "BaseUIRoot", "PopUIRoot", "TipUIRoot", "MessageUIRoot" };
    GameObject m_SceneLogic;

    void Start()
    {
        var invoke = new GameObject("UnityInvoke");
        invoke.AddComponent<UnityInvoke>();
        invoke.AddComponent<StartCoroutineManager>();
        new GameObject("SDKCallBack").AddComponent<SdkCallBack>();
        var uiRoot = new GameObject("UI Root");
        uiRoot.AddComponent<UIRoot>();
        foreach (var layer in UILayers)
            new GameObject(layer).transform.SetParent(uiRoot.transform);
        new GameObject("Camera").AddComponent<Camera>().transform.SetParent(uiRoot.transform);
        var fakeObjRoot = new GameObject("FakeObjRoot");
        fakeObjRoot.AddComponent<Camera>().targetTexture = new RenderTexture();
        new GameObject("FakeObjTrans").transform.SetParent(fakeObjRoot.transform);
        SceneManager.sceneLoaded += OnSceneLoaded;
        HotFixStart.Start();
    }

    void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    // what a loaded scene holds: its logic root and its main camera; the last scene's go with that scene
    void OnSceneLoaded(Scene scene)
    {
        if (m_SceneLogic != null)
        {
            Destroy(m_SceneLogic);
        }
        m_SceneLogic = new GameObject("SceneLogic");
        m_SceneLogic.AddComponent<SceneLogic>();
        new GameObject("Main Camera").AddComponent<Camera>().transform.SetParent(m_SceneLogic.transform);
    }
}
