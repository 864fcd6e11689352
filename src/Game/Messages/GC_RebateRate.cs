/*
 * Message tagged 2020 carrying one required float, RebateRate. Nothing here limits its range, and
 * RebateRateSpecified only tells whether the setter ran.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2020)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_RebateRate
  {
    private bool RebateRateHasVal;
    public float _RebateRate;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public float RebateRate
    {
      get { return _RebateRate; }
      set { _RebateRate = value; RebateRateHasVal = true; }
    }
    public bool RebateRateSpecified
    {
      get { var x = this.RebateRate; return RebateRateHasVal; }
    }
  }
}
