/*
 * Forwards the occupy list from a StarCraft notice to listeners.
 */
using Shark;

public class GC_StarCraftOccupyNotice_RetHandler
{
    public static void Execute(object msg)
    {
        GC_StarCraftOccupyNotice_Ret data = msg as GC_StarCraftOccupyNotice_Ret;
        if (data == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_StarCraftOccupyNoticeUpdate, data.StarCraftOccupyList);
    }
}
