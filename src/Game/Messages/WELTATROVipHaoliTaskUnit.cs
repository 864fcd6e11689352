/*
 * Carries one int Status under protobuf tag 1, and StatusSpecified reports whether the setter has
 * assigned it on this object.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROVipHaoliTaskUnit
  {
    private bool StatusHasVal;
    public int _Status;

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
  }
}
