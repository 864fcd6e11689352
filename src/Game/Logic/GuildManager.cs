// the guild's activities
public class GuildManager
{
    public GuildDefenceBattle GuildDefenceBattle = new GuildDefenceBattle();
}

// the guild's treasure defence battle: on while the player fights in it
public class GuildDefenceBattle
{
    public void OnEnd()
    {
    }
}
