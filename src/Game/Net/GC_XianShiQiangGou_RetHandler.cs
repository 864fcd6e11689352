using Shark;

// the flash sale's items of a tag (the reply to CG_XianShiQiangGou_Ask): item ids and counts
public class GC_XianShiQiangGou_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XianShiQiangGou_Ret data = msg as GC_XianShiQiangGou_Ret;
        if (data == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_XianShiQiangGouItem, data.Index, data.ItemIdList, data.ItemNumList);
    }
}
