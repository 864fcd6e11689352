/*
 * Keeps the client's mission state. MissionManager tracks done and accepted mission ids and owns a
 * MissionList. MissionList maps mission data ids to values and keeps the set of raised flags;
 * missing data reads as 0 and a missing flag reads as false.
 */
using System.Collections.Generic;
using Shark;

// the missions: the mission data values the server keeps
public class MissionManager
{
    public MissionList Missions = new MissionList();
    public bool IsBagfullTipsShow;
    public List<int> DoneMissions = new List<int>();
    public List<int> AcceptedMissions = new List<int>();

    public bool IsMissionHaveDone(int missionId)
    {
        return DoneMissions.Contains(missionId);
    }

    public void AcceptFirstMission(int missionId)
    {
        // Checked first, so an id is recorded at most once even if the call repeats.
        if (!AcceptedMissions.Contains(missionId))
        {
            AcceptedMissions.Add(missionId);
        }
    }

    public void OnMainMissionPathSearch()
    {
    }
}

public class MissionList
{
    public Dictionary<EMissionDataId, int> MissionData = new Dictionary<EMissionDataId, int>();
    public HashSet<EMissionFlagId> MissionFlags = new HashSet<EMissionFlagId>();

    public int GetMissionDataById(EMissionDataId id)
    {
        int value;
        // An id never set reads as 0, the same as a stored 0.
        return MissionData.TryGetValue(id, out value) ? value : 0;
    }

    public bool GetMissionFlagById(EMissionFlagId id)
    {
        return MissionFlags.Contains(id);
    }

    public void SetMissionFlagById(EMissionFlagId id, bool value)
    {
        // Add and Remove do nothing when the flag is already in that state, so repeated calls are
        // harmless.
        if (value)
        {
            MissionFlags.Add(id);
        }
        else
        {
            MissionFlags.Remove(id);
        }
    }

    public void SetMissionDataById(EMissionDataId id, int value)
    {
        // Assignment adds or overwrites, so a repeated id keeps the last value.
        MissionData[id] = value;
    }
}
