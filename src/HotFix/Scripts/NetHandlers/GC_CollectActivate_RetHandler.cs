/*
 * Sets the current collect unit from the message and replaces the first EquipCollectList entry
 * that has the same JieLevel, then fires the collection update.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 用户装备收集消息
/// </summary>
public class GC_CollectActivate_RetHandler
{
    public static void Execute(object msg)
    {
        var netMsg = msg as GC_CollectActivate_Ret;
        if (netMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.EquipCollData.CurentColletUnit = netMsg.CollectInfo;
        // No entry is added when no JieLevel matches; in that case only CurentColletUnit changes
        // before the event fires.
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.EquipCollData.EquipCollectList.Count; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.EquipCollData.EquipCollectList[i].JieLevel == netMsg.CollectInfo.JieLevel)
            {
                GameManager.gameManager.PlayerDataPool.EquipCollData.EquipCollectList[i] = netMsg.CollectInfo;
                break;
            }
        }
        CEventManager.Instance.FireEvent(EEventType.Event_EquipCollectUpdate);
    }
}
