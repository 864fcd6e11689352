/*
 * protobuf-net contract under MessageAttribute number 2066 with a required int Status as field 1
 * and an optional WELTATROTianCiHongFuData as field 2. Each member has a private flag that its
 * property setter sets.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2066)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_AddRedPackage
  {
    private bool StatusHasVal;
    public int _Status;
    private bool TianCiHongFuDataHasVal;
    public WELTATROTianCiHongFuData _TianCiHongFuData;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Status
    {
      get { return _Status; }
      set { _Status = value; StatusHasVal = true; }
    }
    public bool StatusSpecified
    {
      get { var x = this.Status; return StatusHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public WELTATROTianCiHongFuData TianCiHongFuData
    {
      get { return _TianCiHongFuData; }
      set { _TianCiHongFuData = value; TianCiHongFuDataHasVal = true; }
    }
    /// <summary>
    /// Needs both a non-default value and a setter call, so a newly built instance reports false
    /// for this member.
    /// </summary>
    public bool TianCiHongFuDataSpecified
    {
      get { return TianCiHongFuData != default(global::Shark.WELTATROTianCiHongFuData) && TianCiHongFuDataHasVal; }
    }
  }
}
