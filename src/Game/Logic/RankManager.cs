// the ranking lists: which list and page the player asked for last
public class RankManager
{
    public int AskRankId = -1;
    public int AskPage;

    public void GetRankList(int rankId, int page)
    {
        AskRankId = rankId;
        AskPage = page;
        LogModule.DebugLog("rank list {0} page {1} asked", rankId, page);
    }
}
