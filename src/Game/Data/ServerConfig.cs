using System;

// the activity times the server sets for this server
public class ServerConfig
{
    public DateTime TreasureHuntEndTime;
    public DateTime StarCraftEndTime;
}
