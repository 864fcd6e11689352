using Shark;

// the player's damage in the coin scene: the damage ranking raises the player's own row
public class GC_SyncCoinSCDamageHandler
{
    public static void Execute(object msg)
    {
        GC_SyncCoinSCDamage data = msg as GC_SyncCoinSCDamage;
        if (data == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.CoinSCDamage = data.Damage;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCoinSCDamage);
    }
}
