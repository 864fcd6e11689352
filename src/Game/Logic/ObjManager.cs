using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

// the scene's objects; the main player among them; the others come from the server and go with the scene
public class ObjManager : Singleton<ObjManager>
{
    public Obj_MainPlayer MainPlayer;
    readonly Dictionary<int, Obj_Character> m_Characters = new Dictionary<int, Obj_Character>();
    readonly Dictionary<int, Obj_GroupPoint> m_GroupPoints = new Dictionary<int, Obj_GroupPoint>();

    // the main player is made at the first scene entered and stands where the enter message put it, flying if it said so
    public void OnEnterScene()
    {
        // The previous scene's objects are cleared before the player is placed.
        OnChaneScene();
        EnterSceneCache cache = GameManager.gameManager.PlayerDataPool.EnterSceneCache;
        if (MainPlayer == null)
        {
            // The main player object is made once and kept across scenes.
            GameObject go = new GameObject("MainPlayer");
            MainPlayer = ComponentFactory.Inst.CheckAndCreateComponent<Obj_MainPlayer>(go);
            MainPlayer.NavAgent = go.AddComponent<NavMeshAgent>();
        }
        // Server id, position and flying flag are refreshed on every enter, new player or kept.
        MainPlayer.ServerID = cache.EnterSceneServerID;
        MainPlayer.transform.position = cache.EnterScenePos;
        MainPlayer.IsFlying = cache.IsFlying;
    }

    // the scene is entered again: its other objects come anew from the server
    public void OnChaneScene()
    {
        // Objects already destroyed compare equal to null and are skipped.
        foreach (Obj_Character obj in m_Characters.Values.Where(obj => obj != null))
            Object.Destroy(obj.gameObject);
        foreach (Obj_GroupPoint point in m_GroupPoints.Values.Where(point => point != null))
            Object.Destroy(point.gameObject);
        // The maps are emptied after the destroy pass, dropping entries whose objects were already
        // gone.
        m_Characters.Clear();
        m_GroupPoints.Clear();
    }

    public void CreateGroupPoint(int serverObjId, int groupPointId, Vector3 pos)
    {
        GameObject go = new GameObject("GroupPoint" + groupPointId);
        go.transform.position = pos;
        Obj_GroupPoint point = ComponentFactory.Inst.CheckAndCreateComponent<Obj_GroupPoint>(go);
        point.ServerID = serverObjId;
        // Entries are keyed by server object id; the last one created for an id is the one found.
        m_GroupPoints[serverObjId] = point;
    }

    public void CreateOtherPlayer(int serverObjId, Vector3 pos)
    {
        GameObject go = new GameObject("OtherPlayer" + serverObjId);
        go.transform.position = pos;
        m_Characters[serverObjId] = ComponentFactory.Inst.CheckAndCreateComponent<Obj_OtherPlayer>(go);
    }

    public Obj_GroupPoint FindObjGroupPointInScene(int serverObjId)
    {
        Obj_GroupPoint point;
        // An unknown id gives null.
        return m_GroupPoints.TryGetValue(serverObjId, out point) ? point : null;
    }

    public Obj_Character FindObjCharacterInScene(int serverObjId)
    {
        Obj_Character obj;
        return m_Characters.TryGetValue(serverObjId, out obj) ? obj : null;
    }
}
