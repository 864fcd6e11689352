using Shark;

// the answer to a compound request: the compound page shows it
public class GC_NewCompound_RetHandler
{
    public static void Execute(object msg)
    {
        GC_NewCompound_Ret data = msg as GC_NewCompound_Ret;
        if (data == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMenPiaoCompoundResult, data);
    }
}
