/*
 * protobuf-net contract under MessageAttribute number 2072 carrying nMissionRewardId as required
 * int field 1. Its Specified property turns true on the first assignment through the property and
 * nothing in the class resets it.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2072)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_WanGuMissionDataReward
  {
    private bool nMissionRewardIdHasVal;
    public int _nMissionRewardId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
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
