using Shark;

// the ranking lists: a list's page asked of the server, and the list the rank screen opens on
public class RankManager
{
    public int CacheRankeBaseId = -1;

    public void GetRankList(int rankId, int page)
    {
        CG_RankList_Ask msg = new CG_RankList_Ask();
        msg.RankId = rankId;
        msg.Page = page;
        NetworkSystem.Instance.SendMessage(msg);
    }
}
