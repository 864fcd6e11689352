/*
 * Carries three ints, nMissionRewardId, nProgress and nState, under protobuf tags 1 to 3. Each
 * setter raises a private flag that the matching XxxSpecified getter returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROWanGuMissionData
  {
    /// <summary>
    /// Each flag starts false and is raised only through its property setter, so assigning the
    /// public _n fields directly leaves the Specified getters false.
    /// </summary>
    private bool nMissionRewardIdHasVal;
    public int _nMissionRewardId;
    private bool nProgressHasVal;
    public int _nProgress;
    private bool nStateHasVal;
    public int _nState;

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

    /// <summary>
    /// nProgress is stored as given, and nothing here compares it with nState.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int nProgress
    {
      get { return _nProgress; }
      set { _nProgress = value; nProgressHasVal = true; }
    }
    public bool nProgressSpecified
    {
      get { var x = this.nProgress; return nProgressHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int nState
    {
      get { return _nState; }
      set { _nState = value; nStateHasVal = true; }
    }
    public bool nStateSpecified
    {
      get { var x = this.nState; return nStateHasVal; }
    }
  }
}
