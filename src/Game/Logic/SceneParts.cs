using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

// the engine side's logic root of a loaded scene: its start and its end are the scene's
public class SceneLogic : MonoBehaviour
{
    void Start()
    {
        LogModule.DebugLog("scene logic start: {0}", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // Registered on the bridge before SceneLogicStart fires, so that event's listeners can
        // already reach this scene logic through it.
        GfxLogicBrige.Instance.SceneLogic = this;
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.SceneLogicStart);
    }

    void OnDestroy()
    {
        LogModule.DebugLog("scene logic destroy");
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.SceneLogicDestroy);
    }
}

// the running scene's data: ready after the scene logic starts, released when it goes
public class ActiveScene
{
    /// <summary>
    /// Field initializers run before the constructor body. Find returns null when no active object
    /// has this name, and FakeObjCam and FakeObjTrans then stay null.
    /// </summary>
    public GameObject FakeObjRoot = GameObject.Find("FakeObjRoot");
    public Camera FakeObjCam;
    public Transform FakeObjTrans;
    public GameObject DropItemBoardRoot;
    public ArtifactCameraLogic ArtifactCameraLogic = new ArtifactCameraLogic();

    // the fake-object stage the boot scene holds: its camera renders the models put under it to a texture
    public ActiveScene()
    {
        if (FakeObjRoot != null)
        {
            FakeObjCam = FakeObjRoot.GetComponent<Camera>();
            FakeObjTrans = FakeObjRoot.transform.Find("FakeObjTrans");
        }
    }

    public void Init()
    {
    }

    public void HideFakeObj()
    {
        // Needs the fake-object stage: FakeObjTrans is null when FakeObjRoot was not found.
        // Children are only deactivated, not destroyed.
        for (int i = 0; i < FakeObjTrans.childCount; i++)
            FakeObjTrans.GetChild(i).gameObject.SetActive(false);
    }

    public void RelaseActiveSceneData()
    {
    }

    public Vector3 GetNavSamplePosition(Vector3 pos)
    {
        NavMeshHit hit;
        // Gives the nearest navmesh point within 5 units, searching all areas (mask -1). If there
        // is none, the input position comes back unchanged.
        return NavMesh.SamplePosition(pos, out hit, 5f, -1) ? hit.position : pos;
    }
}

// the camera that turns to an artifact just obtained: the engine turns it
public class ArtifactCameraLogic
{
    public void Init(bool isShow)
    {
    }
}

// the auto path search: whether it is searching;
// a path sends the main player walking and calls back when the player is within its stop range
public class AutoSearchAgent
{
    public bool IsAutoSearching;
    public AutoSearchPoint SceneCached = new AutoSearchPoint();
    AutoSearchPoint m_EndPoint;
    float m_StopRange;
    System.Action<object[]> m_OnArrive;

    public void BuildPath(AutoSearchPoint point, bool bAutoFight, bool bSendToServer, float stopRange, System.Action<object[]> onArrive)
    {
        m_EndPoint = point;
        m_StopRange = stopRange;
        m_OnArrive = onArrive;
        IsAutoSearching = true;
        ObjManager.Instance.MainPlayer.RequestMoveTo(point.Pos, stopRange, bSendToServer, false, null);
    }

    public void Update()
    {
        Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
        // Does nothing unless a search is running, an arrival callback is pending and the main
        // player exists.
        if (!IsAutoSearching || m_OnArrive == null || player == null)
        {
            return;
        }
        Vector3 offset = player.Position - m_EndPoint.Pos;
        // Uses squared horizontal distance, so height is ignored. For example, stop range 2 and
        // offset (1, 5, 1) give 1 + 1 = 2 <= 4, which counts as arrived.
        if (offset.x * offset.x + offset.z * offset.z <= m_StopRange * m_StopRange)
        {
            // The callback is cleared and the flag reset before the call. The callback then fires
            // once, and a BuildPath made inside it is not wiped.
            var onArrive = m_OnArrive;
            m_OnArrive = null;
            IsAutoSearching = false;
            onArrive(null);
        }
    }

    public void InitMapConnectPath()
    {
        IsAutoSearching = false;
    }
}

// a place in another scene the auto search goes to once that scene is entered
public class AutoSearchPoint
{
    /// <summary>
    /// -1 marks an empty point. The parameterless constructor leaves it empty.
    /// </summary>
    public int SceneId = -1;
    public Vector3 Pos;

    public AutoSearchPoint()
    {
    }

    public AutoSearchPoint(int sceneId, float posX, float posZ, int npcId)
    {
        SceneId = sceneId;
        // Y is 0 because only horizontal distance is compared on arrival.
        Pos = new Vector3(posX, 0f, posZ);
    }

    public bool IsEmpty()
    {
        return SceneId == -1;
    }
}

// the items lying in the scene's area
public class AreaItemManager
{
    public List<GameObject> AreaItems = new List<GameObject>();

    public void ClearAreaItem()
    {
        foreach (var item in AreaItems)
        {
            // A destroyed Unity object compares equal to null and is skipped.
            if (item != null)
            {
                Object.Destroy(item);
            }
        }
        AreaItems.Clear();
    }
}

// the scene's pillar effect: the engine's pillar logic keeps its objects and its life cycle
public class PillarLogicHelper
{
    public PillarLogicHelper(params GameObject[] objs)
    {
    }

    public void Start()
    {
    }

    public void OnEnable()
    {
    }

    public void OnDisable()
    {
    }
}

// which scene is running: a scene change is seen by its index changing
public class SceneHelper
{
    public int GetCurActiveSceneIndex()
    {
        return GameManager.gameManager.RunningScene;
    }
}
