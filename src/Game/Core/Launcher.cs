using UnityEngine;

// what the boot scene holds: the engine callbacks, the coroutine runner and the UI root with its layers
public class Launcher : MonoBehaviour
{
    public static readonly string[] UILayers = { "BaseUIRoot", "PopUIRoot", "TipUIRoot", "MessageUIRoot" };

    void Start()
    {
        var invoke = new GameObject("UnityInvoke");
        invoke.AddComponent<UnityInvoke>();
        invoke.AddComponent<StartCoroutineManager>();
        var uiRoot = new GameObject("UI Root");
        foreach (var layer in UILayers)
            new GameObject(layer).transform.SetParent(uiRoot.transform);
        HotFixStart.Start();
    }
}
