using System.Collections.Generic;
using Shark;

// the XingYu racing season: the player's progress, ranks, tickets and score, the stars won on the star map, the rankings
public class XingYuRacingManager
{
    public int GroupId;
    public int MenPiaoRate;
    public int CurRacingProgress;
    public int CurRacingRank;
    public int CurXingTuRank;
    public int MenPiaoNum;
    public int UserScore;
    public bool HasRacingReward;
    public bool HasMenPiaoReward;
    public List<int> SuccessIdList = new List<int>();
    public List<WELTATRORankUnit> ServerRankData = new List<WELTATRORankUnit>();
    public WELTATRORankUnit MyServerRankData;
    public List<WELTATRORankUnit> UserRankData = new List<WELTATRORankUnit>();
    public WELTATRORankUnit MyUserRankData;
    public XingYuJiJieInfo JiJieInfo;

    public int SuccessIdCount
    {
        get { return SuccessIdList.Count; }
    }

    public void SetXingYuData(GC_XingYuData_Ret data)
    {
        GroupId = data.GroupId;
        MenPiaoRate = data.MenPiaoRate;
        CurRacingProgress = data.CurRacingProgress;
        CurRacingRank = data.CurRacingRank;
        CurXingTuRank = data.CurXingTuRank;
        MenPiaoNum = data.MenPiaoNum;
        UserScore = data.UserScore;
        HasRacingReward = data.HasRacingReward;
        HasMenPiaoReward = data.HasMenPiaoReward;
        SuccessIdList = new List<int>(data.SuccessIdList);
    }

    // only the values the update carries change; its stars are added to those won
    public void UpdateXingYuData(GC_UpdateXingYuData_Ret data)
    {
        if (data.CurRacingProgressSpecified)
        {
            CurRacingProgress = data.CurRacingProgress;
        }
        if (data.CurRacingRankSpecified)
        {
            CurRacingRank = data.CurRacingRank;
        }
        if (data.CurXingTuRankSpecified)
        {
            CurXingTuRank = data.CurXingTuRank;
        }
        if (data.MenPiaoNumSpecified)
        {
            MenPiaoNum = data.MenPiaoNum;
        }
        if (data.UserScoreSpecified)
        {
            UserScore = data.UserScore;
        }
        foreach (int id in data.SuccessIdList)
        {
            if (!SuccessIdList.Contains(id))
            {
                SuccessIdList.Add(id);
            }
        }
    }

    public void SetServerRankData(List<WELTATRORankUnit> rankList, WELTATRORankUnit myRank)
    {
        ServerRankData = rankList;
        MyServerRankData = myRank;
    }

    public void SetUserRankData(List<WELTATRORankUnit> rankList, WELTATRORankUnit myRank)
    {
        UserRankData = rankList;
        MyUserRankData = myRank;
    }

    public void UpdateJiJieInfo(XingYuJiJieInfo info)
    {
        JiJieInfo = info;
    }

    // the stars of the player's group on the star map
    public int GetStarCountByGroup()
    {
        int count = 0;
        foreach (Tab_StarCraftMap star in DataInstance<Tab_StarCraftMap>.Instance.ListData)
        {
            if (star.Group == GroupId)
            {
                count++;
            }
        }
        return count;
    }

    // the stars won of a type; type -1 counts those the map does not hold
    public int GetSuccessStarNumByType(int type)
    {
        int count = 0;
        foreach (int id in SuccessIdList)
        {
            Tab_StarCraftMap star = DataInstance<Tab_StarCraftMap>.Instance.GetDataById(id);
            if ((star != null ? star.StarType : -1) == type)
            {
                count++;
            }
        }
        return count;
    }

    // true once the season is over (its end time passed); showTip tells the player
    public bool CheckFuncOpenTime(bool showTip)
    {
        if (ServerTimeHelper.GetCurDateTime() < GameManager.gameManager.ServerCfg.StarCraftEndTime)
        {
            return false;
        }
        if (showTip)
        {
            MessageTipManager.ShowTips(1671001);
        }
        return true;
    }
}
