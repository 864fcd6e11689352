/*
 * Carries one int FuDaiCount under protobuf tag 1, with a flag that its setter raises and
 * FuDaiCountSpecified reports.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROFuDaiData
  {
    private bool FuDaiCountHasVal;
    public int _FuDaiCount;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int FuDaiCount
    {
      get { return _FuDaiCount; }
      set { _FuDaiCount = value; FuDaiCountHasVal = true; }
    }
    public bool FuDaiCountSpecified
    {
      get { var x = this.FuDaiCount; return FuDaiCountHasVal; }
    }
  }
}
