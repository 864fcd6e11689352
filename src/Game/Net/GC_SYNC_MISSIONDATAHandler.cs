using Shark;

// the mission data values (id, value pairs), the mission flags that are set and the missions done
public class GC_SYNC_MISSIONDATAHandler
{
    public static void Execute(object msg)
    {
        GC_SYNC_MISSIONDATA data = msg as GC_SYNC_MISSIONDATA;
        if (data == null)
        {
            return;
        }
        MissionList missions = GameManager.gameManager.MissionManager.Missions;
        for (int i = 0; i < data.DataIdList.Count && i < data.DataValueList.Count; i++)
        {
            missions.SetMissionDataById((EMissionDataId)data.DataIdList[i], data.DataValueList[i]);
        }
        foreach (int flag in data.FlagIdList)
        {
            missions.SetMissionFlagById((EMissionFlagId)flag, true);
        }
        GameManager.gameManager.MissionManager.DoneMissions.AddRange(data.DoneMissionList);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateIapGiftUI);
    }
}
