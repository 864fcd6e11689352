using UnityEngine;

namespace Games.LogicObj
{
    // a collectable point in the scene (a chest, a mine): its server object id
    public class Obj_GroupPoint : ComponentBase
    {
        public int ServerID;
    }
}

// the group points the main player collects: the one being picked up
public class GroupPointsManager
{
    public int m_CurrentGroupPoint = -1;

    public void PickUpGroupPoint(GameObject go)
    {
        var point = ComponentFactory.Inst.GetComponent<Obj_GroupPoint>(go);
        m_CurrentGroupPoint = point.ServerID;
        LogModule.DebugLog("pick up group point {0}", point.ServerID);
    }
}
