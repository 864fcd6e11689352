/*
 * Passes a GC_ArenaMatchTarget message to PlayerDataPool.FillOfflineCompetionData. Messages of any
 * other type are ignored.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 离线竞技对手信息回包
/// </summary>
public class GC_ArenaMatchTargetHandler
{
    public static void Execute(object msg)
    {
        GC_ArenaMatchTarget netMsg = msg as GC_ArenaMatchTarget;
        if (netMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.FillOfflineCompetionData(netMsg);
    }


}
