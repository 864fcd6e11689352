/*
 * Forwards the whole group point position sync message to listeners through the typed event.
 */
using Shark;

public class GC_SyncAllGroupPointObjPos_Handler
{
    public static void Execute(object msg)
    {
        GC_SyncAllGroupPointObjPos data = msg as GC_SyncAllGroupPointObjPos;
        if (data == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent<GC_SyncAllGroupPointObjPos>(EEventType.Event_SyncAllGroupPointObjPos, data);
    }
}
