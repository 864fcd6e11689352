using UnityEngine;

// the camera effects object the start instantiates from Prefab/Logic/CameraEffectManager
public class CameraEffectManager : MonoBehaviour
{
}
