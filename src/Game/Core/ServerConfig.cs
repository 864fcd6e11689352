using System;

// the game server's settings as the client knows them
public class ServerConfig
{
    public DateTime ServerOpenDate;
    public DateTime TreasureHuntEndTime;
    public DateTime StarCraftEndTime;
    public int ActivityPrayActivityId;
    public int ActivityPrayWorldLevel;
    public int DZGDrawActivityIndex;
    public DateTime XianShiQiangGouEndTime;
    public int NewIapGiftId;
    public DateTime NewIapGiftEndTime;
}
