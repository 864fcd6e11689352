/*
 * protobuf-net contract under MessageAttribute number 2047 with two required ints, RewardPoint as
 * field 1 and RewardLevel as field 2. Each property setter stores the value and sets a private
 * flag, which the matching Specified property returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2047)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_RewardAncientSeal
  {
    private bool RewardPointHasVal;
    public int _RewardPoint;
    private bool RewardLevelHasVal;
    public int _RewardLevel;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int RewardPoint
    {
      get { return _RewardPoint; }
      set { _RewardPoint = value; RewardPointHasVal = true; }
    }
    public bool RewardPointSpecified
    {
      get { var x = this.RewardPoint; return RewardPointHasVal; }
    }

    /// <summary>
    /// Setting RewardPoint alone leaves RewardLevelSpecified false, since each member has its own
    /// flag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int RewardLevel
    {
      get { return _RewardLevel; }
      set { _RewardLevel = value; RewardLevelHasVal = true; }
    }
    public bool RewardLevelSpecified
    {
      get { var x = this.RewardLevel; return RewardLevelHasVal; }
    }
  }
}
