using Shark;

// the reply to CG_TreasureHunt_Ask: the activity's missions and shop
public class GC_TreasureHunt_RetHandler
{
    public static void Execute(object msg)
    {
        GC_TreasureHunt_Ret data = msg as GC_TreasureHunt_Ret;
        if (data == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.TreasureActivityData.SetData(data);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureActivityUI);
    }
}
