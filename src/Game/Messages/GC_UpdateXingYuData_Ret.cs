/*
 * Carries five required int fields, numbered 1 to 5, and an int list as field 6. Each int goes
 * through a property whose setter raises a private HasVal flag, which its XSpecified property
 * reads back. The list has no flag and starts empty, so an empty list and an absent one look the
 * same.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2051)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_UpdateXingYuData_Ret
  {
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
    /// Declared before the int properties but numbered 6. protobuf-net orders the wire by field
    /// number, so moving this declaration changes nothing, while changing the number makes the list
    /// unreadable to code still expecting field 6.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, TypeName = "Shark.int")]
    public List<int> SuccessIdList = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int CurRacingProgress
    {
      get { return _CurRacingProgress; }
      set { _CurRacingProgress = value; CurRacingProgressHasVal = true; }
    }
    public bool CurRacingProgressSpecified
    {
      // A fresh instance reads CurRacingProgress as 0 with this false. After deserialization it
      // turns true for each field the setter received.
      get { var x = this.CurRacingProgress; return CurRacingProgressHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int CurRacingRank
    {
      get { return _CurRacingRank; }
      set { _CurRacingRank = value; CurRacingRankHasVal = true; }
    }
    public bool CurRacingRankSpecified
    {
      get { var x = this.CurRacingRank; return CurRacingRankHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int CurXingTuRank
    {
      get { return _CurXingTuRank; }
      set { _CurXingTuRank = value; CurXingTuRankHasVal = true; }
    }
    public bool CurXingTuRankSpecified
    {
      get { var x = this.CurXingTuRank; return CurXingTuRankHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public int MenPiaoNum
    {
      get { return _MenPiaoNum; }
      set { _MenPiaoNum = value; MenPiaoNumHasVal = true; }
    }
    public bool MenPiaoNumSpecified
    {
      get { var x = this.MenPiaoNum; return MenPiaoNumHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public int UserScore
    {
      get { return _UserScore; }
      set { _UserScore = value; UserScoreHasVal = true; }
    }
    public bool UserScoreSpecified
    {
      get { var x = this.UserScore; return UserScoreHasVal; }
    }
  }
}
