/*
 * protobuf-net contract under MessageAttribute number 2080. It combines two required ints,
 * UserRank (field 1) and Action (field 2), an optional WELTATROArenaUserData (field 3), and two
 * repeated lists: RankList of WELTATROArenaRankUnit (field 4) and RecordList of
 * WELTATROArenaRecord (field 5). The scalars and UserData carry assignment flags; the lists start
 * empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2080)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_Arena_Ret
  {
    private bool UserRankHasVal;
    public int _UserRank;
    private bool ActionHasVal;
    public int _Action;
    private bool UserDataHasVal;
    public WELTATROArenaUserData _UserData;
    /// <summary>
    /// Repeated fields with no Specified property; when a field is missing, its list stays empty.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.WELTATROArenaRankUnit")]
    public List<WELTATROArenaRankUnit> RankList = new List<WELTATROArenaRankUnit>();

    [global::ProtoBuf.ProtoMemberAttribute(5, TypeName = "Shark.WELTATROArenaRecord")]
    public List<WELTATROArenaRecord> RecordList = new List<WELTATROArenaRecord>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int UserRank
    {
      get { return _UserRank; }
      set { _UserRank = value; UserRankHasVal = true; }
    }
    public bool UserRankSpecified
    {
      get { var x = this.UserRank; return UserRankHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Action
    {
      get { return _Action; }
      set { _Action = value; ActionHasVal = true; }
    }
    public bool ActionSpecified
    {
      get { var x = this.Action; return ActionHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
    public WELTATROArenaUserData UserData
    {
      get { return _UserData; }
      set { _UserData = value; UserDataHasVal = true; }
    }
    /// <summary>
    /// False unless UserData was assigned through the setter and differs from its type's default.
    /// </summary>
    public bool UserDataSpecified
    {
      get { return UserData != default(global::Shark.WELTATROArenaUserData) && UserDataHasVal; }
    }
  }
}
