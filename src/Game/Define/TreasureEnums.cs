/// <summary>
/// Treasure activity enums: client-server message types counted from 1, mission states, treasure
/// logic types and the activity screen's tabs.
/// </summary>
public enum CSMsgType
{
    CS_MSGTYPE_TREASUREHUNT = 1,
    CS_MSGTYPE_TREASUREMISSIONREWARD,
    CS_MSGTYPE_TREASUREBUYITEM,
}

public enum MissionState
{
    MS_UNFINISH,
    MS_FINISHED,
    MS_COMPLETE,
}

public enum TreasureLogicType
{
    TLT_RECHARGE = 1,
    TLT_VGAMEONE,
}

public enum ETreasureActivityTabType
{
    AllPeopleTreasurePanel = 0,
    TimeLimitedTreasurePanel = 1,
    TreasureHunterPanel = 2,
}
