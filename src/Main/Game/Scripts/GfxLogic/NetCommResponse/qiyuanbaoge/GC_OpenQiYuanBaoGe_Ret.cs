/*
 * Forwards the whole opened QiYuanBaoGe message to listeners as the award record event.
 */
using Shark;

public class GC_OpenQiYuanBaoGe_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_OpenQiYuanBaoGe_Ret data = msg as GC_OpenQiYuanBaoGe_Ret;
        if (data == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent<GC_OpenQiYuanBaoGe_Ret>(EEventType.Event_QiYuanBaoGe_AwardRecord, data);
    }
}
