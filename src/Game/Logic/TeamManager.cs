using Shark;

// the player's team: its id (0 when the player is in none) and the request to leave it
public class TeamManager
{
    public ulong TeamId;

    public bool IsInTeam()
    {
        return TeamId != 0;
    }

    public void RequestQuitTeam(object param)
    {
        NetworkSystem.Instance.SendMessage(new CG_LeaveTeam());
    }
}
