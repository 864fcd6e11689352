/*
 * Holds the followed target and a static handle to the live instance, set in Awake and cleared
 * when it is destroyed.
 */
using UnityEngine;

// the main camera's follow: the followed target
public class CameraLogic : ComponentBase
{
    public static CameraLogic Instance;

    public GameObject Target;

    public override void Awake()
    {
        Instance = this;
    }

    public override void OnDestroy()
    {
        // Clearing only when this is still Instance leaves a newer instance's handle in place.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public static void Set3DMode(bool b3DMode)
    {
    }

    public GameObject GetTarget()
    {
        return Target;
    }

    public void SetModelObj(GameObject obj)
    {
    }

    public void SetChatInfo(float zDis, float yDis, float yRota, int layer)
    {
    }

    public void FastRecoverCamera(int angle)
    {
        // Only the yaw is set, so pitch and roll go back to zero.
        transform.localRotation = Quaternion.Euler(0f, angle, 0f);
    }
}
