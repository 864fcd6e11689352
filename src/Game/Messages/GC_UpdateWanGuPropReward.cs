/*
 * Carries two required int fields, nType as 1 and nLevelRewardId as 2, each with a HasVal flag
 * that only its own setter raises. nTypeSpecified and nLevelRewardIdSpecified return those flags.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2077)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_UpdateWanGuPropReward
  {
    private bool nTypeHasVal;
    public int _nType;
    private bool nLevelRewardIdHasVal;
    public int _nLevelRewardId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int nType
    {
      get { return _nType; }
      set { _nType = value; nTypeHasVal = true; }
    }
    public bool nTypeSpecified
    {
      get { var x = this.nType; return nTypeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int nLevelRewardId
    {
      get { return _nLevelRewardId; }
      set { _nLevelRewardId = value; nLevelRewardIdHasVal = true; }
    }
    /// <summary>
    /// Assigning _nLevelRewardId directly changes the value but leaves this false.
    /// </summary>
    public bool nLevelRewardIdSpecified
    {
      get { var x = this.nLevelRewardId; return nLevelRewardIdHasVal; }
    }
  }
}
