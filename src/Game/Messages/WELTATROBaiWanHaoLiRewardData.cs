/*
 * Carries an optional string Name (tag 1) and a required int RewardIndex (tag 2), each paired with
 * a set-flag that its setter raises.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROBaiWanHaoLiRewardData
  {
    private bool NameHasVal;
    public string _Name;
    private bool RewardIndexHasVal;
    public int _RewardIndex;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; NameHasVal = true; }
    }
    /// <summary>
    /// A null Name reads as unspecified even after the setter ran, because both conditions must
    /// hold.
    /// </summary>
    public bool NameSpecified
    {
      get { return Name != default(global::System.String) && NameHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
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
