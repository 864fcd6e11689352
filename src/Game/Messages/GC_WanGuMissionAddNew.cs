/*
 * Carries two required int fields, nMissionRewardId as 1 and nProgress as 2, each paired with a
 * private flag that only its property setter sets.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2071)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_WanGuMissionAddNew
  {
    private bool nMissionRewardIdHasVal;
    public int _nMissionRewardId;
    private bool nProgressHasVal;
    public int _nProgress;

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

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int nProgress
    {
      get { return _nProgress; }
      set { _nProgress = value; nProgressHasVal = true; }
    }
    /// <summary>
    /// Returns the flag alone, so a message with nProgress set to 0 through the setter still
    /// reports it as given.
    /// </summary>
    public bool nProgressSpecified
    {
      get { var x = this.nProgress; return nProgressHasVal; }
    }
  }
}
