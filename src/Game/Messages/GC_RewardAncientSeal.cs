/*
 * Message tagged 2048 carrying one required AncientSealUnit object. AncientSealUnitSpecified needs
 * both a non-null value and a setter call, so assigning null leaves it false.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2048)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_RewardAncientSeal
  {
    private bool AncientSealUnitHasVal;
    public AncientSealUnit _AncientSealUnit;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public AncientSealUnit AncientSealUnit
    {
      get { return _AncientSealUnit; }
      set { _AncientSealUnit = value; AncientSealUnitHasVal = true; }
    }
    public bool AncientSealUnitSpecified
    {
      get { return AncientSealUnit != default(global::Shark.AncientSealUnit) && AncientSealUnitHasVal; }
    }
  }
}
