using Shark;

// the ranking list the server answers with
public class GC_RankList_RetHandler
{
    public static void Execute(object msg)
    {
        GC_RankList_Ret data = msg as GC_RankList_Ret;
        if (data == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRankList, data.RankId, data.RankList);
    }
}
