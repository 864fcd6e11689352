using UnityEngine;

// the projector object the start instantiates from Prefab/Logic/Projector
public class ProjectorManager : MonoBehaviour
{
}
