/*
 * Sets each money type to the value at the same position in a second list, then fires the YuanBao
 * and bound YuanBao update events.
 */
using Shark;

// the player's money, by money type
public class GC_UPDATE_MONEYHandler
{
    public static void Execute(object msg)
    {
        GC_UPDATE_MONEY data = msg as GC_UPDATE_MONEY;
        if (data == null)
        {
            return;
        }
        // The loop stops at the shorter list, so with 3 types and 2 values the third type keeps
        // its old amount.
        for (int i = 0; i < data.MoneyTypeList.Count && i < data.ValueList.Count; i++)
        {
            GameManager.gameManager.PlayerDataPool.Money.SetMoneyByType(data.MoneyTypeList[i], data.ValueList[i]);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateYuanBao);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBindYuanBao);
    }
}
