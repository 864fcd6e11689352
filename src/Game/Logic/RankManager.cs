using Shark;

// the ranking lists: which list and page the player asked for last, and the list the rank screen opens on
public class RankManager
{
    public int AskRankId = -1;
    public int AskPage;
    public int CacheRankeBaseId = -1;

    public void GetRankList(int rankId, int page)
    {
        AskRankId = rankId;
        AskPage = page;
        CG_RankList_Ask msg = new CG_RankList_Ask();
        msg.RankId = rankId;
        msg.Page = page;
        NetworkSystem.Instance.SendMessage(msg);
    }
}
