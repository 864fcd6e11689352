/*
 * Turns a server notice that a group point finished collecting into a collect-complete event. The
 * event chosen depends on both the running scene and the point id. Point ids that no branch
 * matches are ignored.
 */
using Shark;
using UnityEngine;

public class GC_SkillOnGroupPointFinish_Handler
{
    public static void Execute(object msg)
    {
        GC_SkillOnGroupPointFinish data = msg as GC_SkillOnGroupPointFinish;
        if (data == null)
        {
            return;
        }
        // The two literal scene ids are tested before the PiaoMiao check. In those scenes only the
        // big and small mine points fire events, even if the scene would also count as PiaoMiao.
        if(GameManager.gameManager.RunningScene == 999 || GameManager.gameManager.RunningScene == 114)
        {
            // The object id is forwarded, so listeners can tell which collected object to update.
            if (data.GroupPointId == (int)EGroupPointId.GroupPointID_SendBigMine)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_BigMineCollectComplete, data.ObjId);
            }
            else if(data.GroupPointId == (int)EGroupPointId.GroupPointID_SendSmallMine)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_SmallMineCollectComplete, data.ObjId);
            }
        }
        else if (Utils.IsInPiaoMiao(GameManager.gameManager.RunningScene))
        {
            // Each chest size has two point ids, and both fall through to one event. For example,
            // either big chest id fires Event_BigChestCollectComplete with the object id.
            switch (data.GroupPointId) 
            {
                case (int)EGroupPointId.GroupPointID_XPM_Xc_BigChest:
                case (int)EGroupPointId.GroupPointID_XPM_Zs_BigChest:
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_BigChestCollectComplete, data.ObjId);
                        break;
                    }
                case (int)EGroupPointId.GroupPointID_XPM_Xc_SmallChest:
                case (int)EGroupPointId.GroupPointID_XPM_Zs_SmallChest:
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_SmallChestCollectComplete, data.ObjId);
                        break;
                    }
            }
        }
    }
}
