/*
 * Carries one long Pool under protobuf tag 1, with PoolSpecified reporting whether the setter has
 * assigned it.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROJuBaoPenData
  {
    private bool PoolHasVal;
    public long _Pool;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public long Pool
    {
      get { return _Pool; }
      set { _Pool = value; PoolHasVal = true; }
    }
    public bool PoolSpecified
    {
      get { var x = this.Pool; return PoolHasVal; }
    }
  }
}
