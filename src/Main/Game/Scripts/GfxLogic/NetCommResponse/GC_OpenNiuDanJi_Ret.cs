/*
 * Forwards the big record from an opened NiuDanJi reply to listeners.
 */
using Shark;

public class GC_OpenNiuDanJi_RetHandler
{
    public static void Execute(object msg)
    {
        GC_OpenNiuDanJi_Ret data = msg as GC_OpenNiuDanJi_Ret;
        if (data == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_OpenNiuDanJi, data.NiuDanJiBigRecord);
    }
}
