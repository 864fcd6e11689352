/*
 * Carries an int rank type (field 1), two WELTATRORankUnit lists (fields 2 and 4) and two single
 * WELTATRORankUnit values (fields 3 and 5). The lists start empty. Each single value has a HasVal
 * flag and an XSpecified property that also requires the value to be non-null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2052)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_XingYuRank_Ret
  {
    private bool XingYuRankTypeHasVal;
    public int _XingYuRankType;
    /// <summary>
    /// The field numbers alternate list, single, list, single in the same order as the
    /// declarations. Nothing here requires either single value to appear inside either list.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.WELTATRORankUnit")]
    public List<WELTATRORankUnit> ServerRankData = new List<WELTATRORankUnit>();
    private bool MyServerRankDataHasVal;
    public WELTATRORankUnit _MyServerRankData;
    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.WELTATRORankUnit")]
    public List<WELTATRORankUnit> UserRankData = new List<WELTATRORankUnit>();
    private bool MyUserRankDataHasVal;
    public WELTATRORankUnit _MyUserRankData;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int XingYuRankType
    {
      get { return _XingYuRankType; }
      set { _XingYuRankType = value; XingYuRankTypeHasVal = true; }
    }
    public bool XingYuRankTypeSpecified
    {
      get { var x = this.XingYuRankType; return XingYuRankTypeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public WELTATRORankUnit MyServerRankData
    {
      get { return _MyServerRankData; }
      set { _MyServerRankData = value; MyServerRankDataHasVal = true; }
    }
    public bool MyServerRankDataSpecified
    {
      // Field 3 is marked IsRequired = true, yet this stays false whenever MyServerRankData is
      // null, even after null was assigned through the setter.
      get { return MyServerRankData != default(global::Shark.WELTATRORankUnit) && MyServerRankDataHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public WELTATRORankUnit MyUserRankData
    {
      get { return _MyUserRankData; }
      set { _MyUserRankData = value; MyUserRankDataHasVal = true; }
    }
    public bool MyUserRankDataSpecified
    {
      get { return MyUserRankData != default(global::Shark.WELTATRORankUnit) && MyUserRankDataHasVal; }
    }
  }
}
