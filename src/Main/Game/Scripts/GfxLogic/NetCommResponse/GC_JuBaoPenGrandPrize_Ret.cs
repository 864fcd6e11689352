/*
 * Forwards the whole grand prize message to listeners as the global list event.
 */
using Shark;
using Games.Item;

public class GC_JuBaoPenGrandPrize_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_JuBaoPenGrandPrize_Ret data = msg as GC_JuBaoPenGrandPrize_Ret;
        if (data == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_JuBaoPen_GlobalList, data);
    }
}
