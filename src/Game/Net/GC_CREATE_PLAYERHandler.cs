using Shark;
using UnityEngine;

// another player standing in the scene: its server object id and where it stands
public class GC_CREATE_PLAYERHandler
{
    public static void Execute(object msg)
    {
        GC_CREATE_PLAYER data = msg as GC_CREATE_PLAYER;
        if (data == null)
        {
            return;
        }
        Singleton<ObjManager>.Instance.CreateOtherPlayer(data.serverid, new Vector3(data.posX, 0, data.posZ));
    }
}
