using UnityEngine;

// the main camera's follow and chat close-up: the followed target, the model shown in a chat and the chat view
public class CameraLogic : ComponentBase
{
    public static CameraLogic Instance;
    public static bool Is3DMode;

    public GameObject Target;
    public GameObject ModelObj;
    public float ChatZDis;
    public float ChatYDis;
    public float ChatYRota;
    public int ChatLayer;

    public override void Awake()
    {
        Instance = this;
    }

    public override void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public static void Set3DMode(bool b3DMode)
    {
        Is3DMode = b3DMode;
    }

    public GameObject GetTarget()
    {
        return Target;
    }

    public void SetModelObj(GameObject obj)
    {
        ModelObj = obj;
    }

    public void SetChatInfo(float zDis, float yDis, float yRota, int layer)
    {
        ChatZDis = zDis;
        ChatYDis = yDis;
        ChatYRota = yRota;
        ChatLayer = layer;
    }

    public void FastRecoverCamera(int angle)
    {
        ModelObj = null;
        transform.localRotation = Quaternion.Euler(0f, angle, 0f);
    }
}
