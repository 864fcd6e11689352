using Shark;
using UnityEngine;

namespace Games.LogicObj
{
    // a collectable point in the scene (a chest, a mine): its server object id
    public class Obj_GroupPoint : ComponentBase
    {
        public int ServerID;
    }
}

// the group points the main player collects: the one being picked up; the server answers with GC_SkillOnGroupPointFinish
public class GroupPointsManager
{
    public int m_CurrentGroupPoint = -1;

    public void PickUpGroupPoint(GameObject go)
    {
        var point = ComponentFactory.Inst.GetComponent<Obj_GroupPoint>(go);
        m_CurrentGroupPoint = point.ServerID;
        CG_SkillOnGroupPoint netMsg = new CG_SkillOnGroupPoint();
        netMsg.ObjId = point.ServerID;
        NetworkSystem.Instance.SendMessage(netMsg);
    }
}
