/*
 * Gives full XingYu data to the racing manager through SetXingYuData, then fires the data and
 * ShenYu red point events. The order is the same as in the update handler.
 */
using Shark;

public class GC_XingYuData_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_XingYuData_Ret data = msg as GC_XingYuData_Ret;
            if (data == null)
            {
                return;
            }
            GameManager.gameManager.XingYuRacingManager.SetXingYuData(data);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateXingYuData);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuRedPoint);
        }
    }
