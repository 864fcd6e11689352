using Shark;
using UnityEngine;

// a group point (a chest, a mine) standing in the scene: its server object id, its group and where it stands
public class GC_CREATE_GROUPPOINTHandler
{
    public static void Execute(object msg)
    {
        GC_CREATE_GROUPPOINT data = msg as GC_CREATE_GROUPPOINT;
        if (data == null)
        {
            return;
        }
        Singleton<ObjManager>.Instance.CreateGroupPoint(data.serverid, data.groupid, new Vector3(data.posX, 0, data.posZ));
    }
}
