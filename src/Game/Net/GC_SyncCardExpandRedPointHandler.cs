using Shark;

// whether the card expansion's main icon shows a red point
public class GC_SyncCardExpandRedPointHandler
{
    public static void Execute(object msg)
    {
        GC_SyncCardExpandRedPoint data = msg as GC_SyncCardExpandRedPoint;
        if (data == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.CardExpandData.MainIconRedPoint = data.RedPoint;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardGamePanel);
    }
}
