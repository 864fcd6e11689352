/*
 * Hands the JiJie info from the reply to the racing manager, then signals that XingYu data
 * changed.
 */
using Shark;

public class GC_XingYuJiJie_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XingYuJiJie_Ret data = msg as GC_XingYuJiJie_Ret;
        if (data == null)
        {
            return;
        }

        GameManager.gameManager.XingYuRacingManager.UpdateJiJieInfo(data.JiJieInfo);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateXingYuData);
    }
}
