/*
 * Passes an update reply to the racing manager, then fires the data and ShenYu red point events.
 */
using Shark;

public class GC_UpdateXingYuData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateXingYuData_Ret data = msg as GC_UpdateXingYuData_Ret;
        if (data == null)
        {
            return;
        }

        GameManager.gameManager.XingYuRacingManager.UpdateXingYuData(data);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateXingYuData);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuRedPoint);
    }
}
