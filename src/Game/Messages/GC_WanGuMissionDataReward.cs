/*
 * Carries nRetType as field 1 and nMissionRewardId as field 2. Both are required ints whose
 * setters also raise private HasVal flags.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2073)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_WanGuMissionDataReward
  {
    /// <summary>
    /// Starts false and turns true on the first set. Nothing in this class turns it back to false;
    /// only a new instance starts over.
    /// </summary>
    private bool nRetTypeHasVal;
    public int _nRetType;
    private bool nMissionRewardIdHasVal;
    public int _nMissionRewardId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int nRetType
    {
      get { return _nRetType; }
      set { _nRetType = value; nRetTypeHasVal = true; }
    }
    public bool nRetTypeSpecified
    {
      get { var x = this.nRetType; return nRetTypeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int nMissionRewardId
    {
      get { return _nMissionRewardId; }
      set { _nMissionRewardId = value; nMissionRewardIdHasVal = true; }
    }
    public bool nMissionRewardIdSpecified
    {
      get { var x = this.nMissionRewardId; return nMissionRewardIdHasVal; }
    }
  }
}
