using System.Collections.Generic;

// achievements and titles: the achievements reached and rewarded, the titles owned, the one worn and the unseen ones
public class HonorData
{
    public List<int> FinishedAchievements = new List<int>();
    public List<int> AwardedAchievements = new List<int>();
    public List<int> NewAchvBeforeLogin = new List<int>();
    public List<int> Titles = new List<int>();
    public int CurrentTitleId;
    public Dictionary<int, bool> m_titleReadFlagDict = new Dictionary<int, bool>();

    public void AchieveInit(GC_RetAchievement msg)
    {
        FinishedAchievements = new List<int>(msg.FinishId);
        AwardedAchievements = new List<int>(msg.AwardId);
    }

    // reached while the role choice screen is up: handled once the world is entered
    public void PushNewAchvBeforeLogin(int id)
    {
        NewAchvBeforeLogin.Add(id);
    }

    public void HandleOneNewAchv(int id)
    {
        if (!FinishedAchievements.Contains(id))
        {
            FinishedAchievements.Add(id);
        }
    }

    public void GetAchvReward(GC_RetAchievementAward msg)
    {
        if (!AwardedAchievements.Contains(msg.Id))
        {
            AwardedAchievements.Add(msg.Id);
        }
    }

    public void TitleInit(GC_RetTitle msg)
    {
        Titles = new List<int>(msg.TitleId);
        CurrentTitleId = msg.CurTitleId;
    }

    public void ChangeTitle(GC_RetChangeTitle msg)
    {
        CurrentTitleId = msg.TitleId;
    }

    // the titles already seen lose their flag: only the unseen ones keep one
    public void DeleteReadFlagTitle()
    {
        foreach (var id in new List<int>(m_titleReadFlagDict.Keys))
        {
            if (m_titleReadFlagDict[id])
            {
                m_titleReadFlagDict.Remove(id);
            }
        }
    }
}

// the TianCi red packets: the packets given (State 1 = opened) and what the last opened one held
public class AcRedBagData
{
    public List<WELTATROTianCiHongFuData> DataList = new List<WELTATROTianCiHongFuData>();
    public int ItemId;
    public int ItemNum;

    public void SyncAcRedBagDataList(List<WELTATROTianCiHongFuData> list)
    {
        DataList = new List<WELTATROTianCiHongFuData>(list);
    }

    public void SyncAddAcRedBagDataItem(WELTATROTianCiHongFuData data)
    {
        DataList.RemoveAll(d => d.RedPackageIndex == data.RedPackageIndex);
        DataList.Add(data);
    }

    public void SyncAcRedBagDataState(int index)
    {
        foreach (var data in DataList)
        {
            if (data.RedPackageIndex == index)
            {
                data.State = 1;
            }
        }
    }

    public void SyncAcRedBagItemIdAndNum(int itemId, int itemNum)
    {
        ItemId = itemId;
        ItemNum = itemNum;
    }
}

public enum EAcWGQiBaoAwType
{
    CanGet = 1,
    AwDone,
}

// the WanGu QiBao pass: its missions by reward id, the pass level and exp, the level rewards taken, the senior tier
public class AcWGQiBaoDataList
{
    public Dictionary<int, WELTATROWanGuMissionData> Missions = new Dictionary<int, WELTATROWanGuMissionData>();
    public int Level;
    public int Exp;
    public bool IsSeniorOpened;
    public List<int> LevelAwDone = new List<int>();

    public void SyncAcQBMissionDataList(List<WELTATROWanGuMissionData> list)
    {
        Missions.Clear();
        foreach (var mission in list)
        {
            Missions[mission.nMissionRewardId] = mission;
        }
    }

    public void SyncAcQBLevelAwData(WELTATROWanGuPropData data)
    {
        if (data == null)
        {
            return;
        }
        Level = data.nLevel;
        Exp = data.nExp;
        IsSeniorOpened = data.IsSeniorOpened;
        LevelAwDone = new List<int>(data.vLevelRewardId);
    }

    // a progress below 0 keeps the mission's progress
    public void SyncAcQBMissionDataItem(int id, EAcWGQiBaoAwType type, int progress)
    {
        WELTATROWanGuMissionData mission;
        if (!Missions.TryGetValue(id, out mission))
        {
            Missions[id] = mission = new WELTATROWanGuMissionData { nMissionRewardId = id };
        }
        mission.nState = (int)type;
        if (progress >= 0)
        {
            mission.nProgress = progress;
        }
    }

    public void SyncQBExpAndLv(GC_UpdateWanGuPropExp msg)
    {
        Level = msg.nLevel;
        Exp = msg.nExp;
    }

    public void SyncAcQBLevelAwDataItem(int id)
    {
        if (!LevelAwDone.Contains(id))
        {
            LevelAwDone.Add(id);
        }
    }
}

// the JuBao activity: the pen's shared and own draws, the fu-dai bags and their warehouse, the records, the last prize
public class JubaoData
{
    public WELTATROJuBaoGlobalData PenGlobalData;
    public WELTATROJuBaoUserData PenUserData;
    public WELTATROFuDaiData FuDaiData;
    public List<WELTATROJuBaoRecord> FuDaiRecordsList = new List<WELTATROJuBaoRecord>();
    public int FuDiaPeize;

    public void InitJuBaoPenData(WELTATROJuBaoGlobalData globalData, WELTATROJuBaoUserData userData)
    {
        PenGlobalData = globalData;
        PenUserData = userData;
    }

    public void InitFuDaiData(WELTATROFuDaiData data, List<WELTATROJuBaoRecord> records)
    {
        FuDaiData = data;
        FuDaiRecordsList = new List<WELTATROJuBaoRecord>(records);
    }
}

// the egg smashing: the free smashes left, the eggs' state, the records; a message brings the parts of its action
public class ActivityZaDanData
{
    public int FreeCount;
    public List<int> EggState = new List<int>();
    public List<WELTATROJuBaoRecord> Records = new List<WELTATROJuBaoRecord>();

    public void SetActivityZaDanDataByMessage(GC_ActivityZaDan_Ret msg)
    {
        if (msg.FreeCountSpecified)
        {
            FreeCount = msg.FreeCount;
        }
        if (msg.EggState.Count > 0)
        {
            EggState = msg.EggState;
        }
        if (msg.Records.Count > 0)
        {
            Records = msg.Records;
        }
    }
}

// the merged servers' spending rank: the player's place and amount, the list's names and amounts
public class MergeConsumeRankData
{
    public int SelfRank;
    public long SelfValue;
    public List<string> RankName = new List<string>();
    public List<long> RankValue = new List<long>();

    public void UpdateMergeConsumeRankData(GC_MergeRankActivity_Ret msg)
    {
        SelfRank = msg.SelfRank;
        SelfValue = msg.SelfValue;
        RankName = msg.RankName;
        RankValue = msg.RankValue;
    }
}

// the ShenWangDian's dreamland: the fetters activated and the hunts left
public class ShenWangDianData
{
    public int HuntTimes;
    public List<int> FetterIds = new List<int>();

    public void UpdateDreamlandFetterData(WELTATRODreamlandFetterData data)
    {
        if (data == null)
        {
            return;
        }
        HuntTimes = data.HuntTimes;
        FetterIds = data.FetterId;
    }
}

// the prayer activity: the score to spend in its shop and the draw records
public class ActivityPrayData
{
    public int Score;
    public List<WELTATROJuBaoRecord> Records = new List<WELTATROJuBaoRecord>();

    public void UpdateDataByMessage(GC_ActivityPray_Ret msg)
    {
        if (msg.ScoreSpecified)
        {
            Score = msg.Score;
        }
        if (msg.Records.Count > 0)
        {
            Records = msg.Records;
        }
    }
}
