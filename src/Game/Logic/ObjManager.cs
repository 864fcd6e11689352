using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

// the scene's objects; the main player among them
public class ObjManager : Singleton<ObjManager>
{
    public Obj_MainPlayer MainPlayer;
    readonly Dictionary<int, Obj_Character> m_Characters = new Dictionary<int, Obj_Character>();

    // the main player is made at the first scene entered and stands where the enter message put it, flying if it said so
    public void OnEnterScene()
    {
        m_Characters.Clear();
        EnterSceneCache cache = GameManager.gameManager.PlayerDataPool.EnterSceneCache;
        if (MainPlayer == null)
        {
            GameObject go = new GameObject("MainPlayer");
            MainPlayer = ComponentFactory.Inst.CheckAndCreateComponent<Obj_MainPlayer>(go);
            MainPlayer.NavAgent = go.AddComponent<NavMeshAgent>();
        }
        MainPlayer.ServerID = cache.EnterSceneServerID;
        MainPlayer.transform.position = cache.EnterScenePos;
        MainPlayer.IsFlying = cache.IsFlying;
    }

    // the scene is entered again: its other objects come anew from the server
    public void OnChaneScene()
    {
        m_Characters.Clear();
    }

    public Obj_GroupPoint FindObjGroupPointInScene(int serverObjId)
    {
        foreach (var comp in ComponentFactory.allShowComponents)
        {
            var point = comp as Obj_GroupPoint;
            if (point != null && point.ServerID == serverObjId)
                return point;
        }
        return null;
    }

    public Obj_Character FindObjCharacterInScene(int serverObjId)
    {
        Obj_Character obj;
        return m_Characters.TryGetValue(serverObjId, out obj) ? obj : null;
    }
}
