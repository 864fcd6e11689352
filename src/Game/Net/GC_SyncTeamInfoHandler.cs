using Shark;

// the player's team: 0 when the player is in none
public class GC_SyncTeamInfoHandler
{
    public static void Execute(object msg)
    {
        GC_SyncTeamInfo data = msg as GC_SyncTeamInfo;
        if (data == null)
        {
            return;
        }
        GameManager.gameManager.TeamManager.TeamId = data.TeamId;
    }
}
