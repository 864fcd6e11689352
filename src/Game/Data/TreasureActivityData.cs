/*
 * Keeps the mission and shop lists from the last GC_TreasureHunt_Ret. Lookups by Id and the
 * red-point checks all read these two fields. SetData replaces both lists at once with the
 * message's own list objects.
 */
using System.Collections.Generic;
using Shark;

// the treasure activity: the all-people missions and the time-limited shop, as the server last sent them
public class TreasureActivityData
{
    List<WELTATROBonusStatus> m_MissionList = new List<WELTATROBonusStatus>();
    List<WELTATROShopStatus> m_ShopList = new List<WELTATROShopStatus>();

    public void SetData(GC_TreasureHunt_Ret data)
    {
        // Stores the message's list references, not copies. Later changes to those lists show
        // here, and a null list in the message makes the lookups throw.
        m_MissionList = data.MissionList;
        m_ShopList = data.ShopList;
    }

    public List<WELTATROBonusStatus> GetMissionList()
    {
        return m_MissionList;
    }

    public WELTATROBonusStatus GetMissionUnit(int id)
    {
        // List.Find gives the first unit with that Id, or null when none matches.
        return m_MissionList.Find(unit => unit.Id == id);
    }

    public List<WELTATROShopStatus> GetShopList()
    {
        return m_ShopList;
    }

    public WELTATROShopStatus GetShopUnit(int id)
    {
        return m_ShopList.Find(unit => unit.Id == id);
    }

    // a finished mission waits for its reward
    public bool CanShowAllPeopleTreasureRedPoint()
    {
        // True as soon as one mission has Status MS_FINISHED. An empty list gives false.
        return m_MissionList.Exists(unit => unit.Status == (int)MissionState.MS_FINISHED);
    }

    public bool CanShowTimeLimitedTreasureRedPoint()
    {
        return false;
    }

    public bool CanShowTreasureHunterRedPoint()
    {
        return false;
    }
}
