/*
 * Routes rank replies by type. Types 1 and 2 set server ranks, and type 3 sets user ranks, each
 * with the player's own entry. The rank update event fires for any type, including ones that
 * stored nothing.
 */
using Shark;

public class GC_XingYuRank_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XingYuRank_Ret data = msg as GC_XingYuRank_Ret;
        if (data == null)
        {
            return;
        }

        if (data.XingYuRankType == 1 || data.XingYuRankType == 2)
        {
            GameManager.gameManager.XingYuRacingManager.SetServerRankData(data.ServerRankData, data.MyServerRankData);
        }
        else if (data.XingYuRankType == 3)
        {
            GameManager.gameManager.XingYuRacingManager.SetUserRankData(data.UserRankData, data.MyUserRankData);
        }
        
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateXingYuRankData);
    }
}
