using System;
using Shark;

// the world bosses' respawn times (the server's seconds) and tire counts: a scene's whole list refreshes its screen,
// a list without the scene changes the bosses it names
public class GC_SyncWorldBossInfoHandler
{
    public static void Execute(object msg)
    {
        GC_SyncWorldBossInfo data = msg as GC_SyncWorldBossInfo;
        if (data == null)
        {
            return;
        }
        WorldBossData bossData = GameManager.gameManager.PlayerDataPool.WorldBossData;
        foreach (WELTATROWorldBossTire tire in data.TireList)
        {
            bossData.TireDieCount[tire.Tired] = tire.DieCount;
            bossData.TireTotalCount[tire.Tired] = tire.TotalCount;
        }
        foreach (WELTATROWorldBossState boss in data.BossList)
        {
            bossData.BossRespawnTime[boss.WorldBossId] = Utils.GetAnsiDateTime(boss.RespawnTime).Ticks / TimeSpan.TicksPerMillisecond;
        }
        if (data.SceneIdSpecified)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_WorldBossRefresh, data.SceneId);
            return;
        }
        foreach (WELTATROWorldBossState boss in data.BossList)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BossInfoChanged, boss.WorldBossId);
        }
    }
}
