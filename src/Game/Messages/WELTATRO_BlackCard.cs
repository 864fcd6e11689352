/*
 * Carries one int VipCard under protobuf tag 1 with a setter-raised flag, and nests the
 * ERewardType enum.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATRO_BlackCard
  {
    /// <summary>
    /// Declares one member, valued 1, and the class itself stores no field of this type.
    /// </summary>
    public enum ERewardType
    {
      Type_TuiBei = 1,
    }

    private bool VipCardHasVal;
    public int _VipCard;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int VipCard
    {
      get { return _VipCard; }
      set { _VipCard = value; VipCardHasVal = true; }
    }
    public bool VipCardSpecified
    {
      get { var x = this.VipCard; return VipCardHasVal; }
    }
  }
}
