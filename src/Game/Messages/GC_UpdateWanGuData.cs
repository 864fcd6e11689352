/*
 * Carries a WELTATROWanGuMissionData list as field 1 and an optional WELTATROWanGuPropData as
 * field 2. The list stays non-null unless reassigned, while vPropDataSpecified is true only once
 * the setter has stored a non-null value.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2070)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_UpdateWanGuData
  {
    private bool vPropDataHasVal;
    public WELTATROWanGuPropData _vPropData;
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.WELTATROWanGuMissionData")]
    public List<WELTATROWanGuMissionData> vMissionData = new List<WELTATROWanGuMissionData>();

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public WELTATROWanGuPropData vPropData
    {
      get { return _vPropData; }
      set { _vPropData = value; vPropDataHasVal = true; }
    }
    public bool vPropDataSpecified
    {
      get { return vPropData != default(global::Shark.WELTATROWanGuPropData) && vPropDataHasVal; }
    }
  }
}
