using System.Collections.Generic;
using Shark;

// the world bosses as the server reports them: the dead ones' respawn time, the kills counted against each tire,
// the objects on each boss's damage ranking
public class WorldBossData
{
    public Dictionary<int, long> BossRespawnTime = new Dictionary<int, long>();
    public Dictionary<int, int> TireDieCount = new Dictionary<int, int>();
    public Dictionary<int, int> TireTotalCount = new Dictionary<int, int>();
    public Dictionary<int, List<int>> DamageObjIds = new Dictionary<int, List<int>>();

    public long GetBossRespawnTime(int nWorldBossId)
    {
        long time;
        return BossRespawnTime.TryGetValue(nWorldBossId, out time) ? time : 0;
    }

    // a boss is dead until its respawn time
    public bool IsBossDie(int nWorldBossId)
    {
        return GetBossRespawnTime(nWorldBossId) > ServerTimeHelper.CurServerTime;
    }

    public int GetWorldBossTireCount(int nTired, out int nTotal)
    {
        TireTotalCount.TryGetValue(nTired, out nTotal);
        int count;
        return TireDieCount.TryGetValue(nTired, out count) ? count : 0;
    }

    public string GetWorldBossEquipmentOrder(Tab_WorldBoss vWorldBoss)
    {
        return vWorldBoss.EquipOrder ?? "";
    }

    public int GetDamageIndexObjId(int nWorldBossId, int nDamageIndex)
    {
        List<int> objIds;
        if (!DamageObjIds.TryGetValue(nWorldBossId, out objIds) || nDamageIndex < 0 || nDamageIndex >= objIds.Count)
        {
            return -1;
        }
        return objIds[nDamageIndex];
    }

    public void RequestGotoWorldBoss(int nWorldBossId, object param)
    {
        CG_RequestGoToWorldBoss msg = new CG_RequestGoToWorldBoss();
        msg.WorldBossId = nWorldBossId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    // the first field boss, the one anyone may fight
    public void EnterFreeBoss()
    {
        foreach (Tab_WorldBoss vWorldBoss in DataInstance<Tab_WorldBoss>.Instance.ListData)
        {
            if (vWorldBoss.Type == 0)
            {
                RequestGotoWorldBoss(vWorldBoss.Id, null);
                return;
            }
        }
    }
}
