/*
 * Stores the user's equipment collection data and sets EquipCollectList from its EquipCollectData
 * list. No event is fired.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 用户装备收集消息
/// </summary>
public class GC_UserCollectDataHandler
{
    public static void Execute(object msg)
    {
        var netMsg = msg as GC_UserCollectData;
        if (netMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.EquipCollData.EquipCollectUserData = netMsg.CollectData;
        GameManager.gameManager.PlayerDataPool.EquipCollData.EquipCollectList = netMsg.CollectData.EquipCollectData;
    }
}
