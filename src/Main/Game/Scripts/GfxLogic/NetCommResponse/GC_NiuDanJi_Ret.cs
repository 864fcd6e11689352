/*
 * Forwards the drawn item id from a NiuDanJi reply to listeners.
 */
using Shark;

public class GC_NiuDanJi_RetHandler
{
    public static void Execute(object msg)
    {
        GC_NiuDanJi_Ret data = msg as GC_NiuDanJi_Ret;
        if (data == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_NiuDanJi, data.ItemId);
    }
}
