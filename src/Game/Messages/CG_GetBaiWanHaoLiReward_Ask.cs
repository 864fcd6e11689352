/*
 * Client request with one required RewardIndex at field 1; RewardIndexSpecified stays false until
 * the property is set, then stays true.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2032)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_GetBaiWanHaoLiReward_Ask
  {
    private bool RewardIndexHasVal;
    public int _RewardIndex;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int RewardIndex
    {
      get { return _RewardIndex; }
      set { _RewardIndex = value; RewardIndexHasVal = true; }
    }
    public bool RewardIndexSpecified
    {
      get { var x = this.RewardIndex; return RewardIndexHasVal; }
    }
  }
}
