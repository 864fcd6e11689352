/*
 * Holds seven required ints (fields 1 to 7), an int list (field 8) and two required bools (fields
 * 9 and 10). Every scalar goes through a property whose setter stores the value and raises a
 * private HasVal flag, and its XSpecified property returns that flag. The list has no flag; its
 * presence is just whether it holds entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2050)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_XingYuData_Ret
  {
    private bool GroupIdHasVal;
    public int _GroupId;
    private bool MenPiaoRateHasVal;
    public int _MenPiaoRate;
    private bool CurRacingProgressHasVal;
    public int _CurRacingProgress;
    private bool CurRacingRankHasVal;
    public int _CurRacingRank;
    private bool CurXingTuRankHasVal;
    public int _CurXingTuRank;
    private bool MenPiaoNumHasVal;
    public int _MenPiaoNum;
    private bool UserScoreHasVal;
    public int _UserScore;
    /// <summary>
    /// The list is field 8 even though it is declared among the scalar fields. Its wire position
    /// follows the number, and the initializer keeps it non-null when no ids arrive.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(8, TypeName = "Shark.int")]
    public List<int> SuccessIdList = new List<int>();
    /// <summary>
    /// These two bools use fields 9 and 10, after the list. A false read from HasRacingReward is
    /// ambiguous until HasRacingRewardSpecified says whether it was ever set.
    /// </summary>
    private bool HasRacingRewardHasVal;
    /// <summary>
    /// _HasRacingReward is public, so code can write it without raising HasRacingRewardHasVal.
    /// Going through HasRacingReward keeps the value and the flag together.
    /// </summary>
    public bool _HasRacingReward;
    private bool HasMenPiaoRewardHasVal;
    public bool _HasMenPiaoReward;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int GroupId
    {
      get { return _GroupId; }
      set { _GroupId = value; GroupIdHasVal = true; }
    }
    public bool GroupIdSpecified
    {
      // GroupId of 0 set through the setter gives true here, while a fresh object gives false with
      // the same 0 value.
      get { var x = this.GroupId; return GroupIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int MenPiaoRate
    {
      get { return _MenPiaoRate; }
      set { _MenPiaoRate = value; MenPiaoRateHasVal = true; }
    }
    public bool MenPiaoRateSpecified
    {
      get { var x = this.MenPiaoRate; return MenPiaoRateHasVal; }
    }

    /// <summary>
    /// CurRacingProgress is field 3 here but field 1 in GC_UpdateXingYuData_Ret. Code that copies
    /// between the two must match by name, not by field number.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int CurRacingProgress
    {
      get { return _CurRacingProgress; }
      set { _CurRacingProgress = value; CurRacingProgressHasVal = true; }
    }
    public bool CurRacingProgressSpecified
    {
      get { var x = this.CurRacingProgress; return CurRacingProgressHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public int CurRacingRank
    {
      get { return _CurRacingRank; }
      set { _CurRacingRank = value; CurRacingRankHasVal = true; }
    }
    public bool CurRacingRankSpecified
    {
      get { var x = this.CurRacingRank; return CurRacingRankHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public int CurXingTuRank
    {
      get { return _CurXingTuRank; }
      set { _CurXingTuRank = value; CurXingTuRankHasVal = true; }
    }
    public bool CurXingTuRankSpecified
    {
      get { var x = this.CurXingTuRank; return CurXingTuRankHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
    public int MenPiaoNum
    {
      get { return _MenPiaoNum; }
      set { _MenPiaoNum = value; MenPiaoNumHasVal = true; }
    }
    public bool MenPiaoNumSpecified
    {
      get { var x = this.MenPiaoNum; return MenPiaoNumHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true)]
    public int UserScore
    {
      get { return _UserScore; }
      set { _UserScore = value; UserScoreHasVal = true; }
    }
    public bool UserScoreSpecified
    {
      get { var x = this.UserScore; return UserScoreHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true)]
    public bool HasRacingReward
    {
      get { return _HasRacingReward; }
      set { _HasRacingReward = value; HasRacingRewardHasVal = true; }
    }
    public bool HasRacingRewardSpecified
    {
      get { var x = this.HasRacingReward; return HasRacingRewardHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true)]
    public bool HasMenPiaoReward
    {
      get { return _HasMenPiaoReward; }
      set { _HasMenPiaoReward = value; HasMenPiaoRewardHasVal = true; }
    }
    public bool HasMenPiaoRewardSpecified
    {
      get { var x = this.HasMenPiaoReward; return HasMenPiaoRewardHasVal; }
    }
  }
}
