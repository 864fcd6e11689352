/*
 * Message tagged 2046 with a required AncientSealUnit object in field 1 and a required bool
 * IsNextLevl in field 2. Each is paired with a flag raised by its setter.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2046)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SearchAncientSeal
  {
    private bool AncientSealUnitHasVal;
    public AncientSealUnit _AncientSealUnit;
    private bool IsNextLevlHasVal;
    public bool _IsNextLevl;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public AncientSealUnit AncientSealUnit
    {
      get { return _AncientSealUnit; }
      set { _AncientSealUnit = value; AncientSealUnitHasVal = true; }
    }
    public bool AncientSealUnitSpecified
    {
      // Also false when the object is null, unlike the bool's check, which looks only at the flag.
      get { return AncientSealUnit != default(global::Shark.AncientSealUnit) && AncientSealUnitHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public bool IsNextLevl
    {
      get { return _IsNextLevl; }
      set { _IsNextLevl = value; IsNextLevlHasVal = true; }
    }
    /// <summary>
    /// Separates an assigned false from a value never set.
    /// </summary>
    public bool IsNextLevlSpecified
    {
      get { var x = this.IsNextLevl; return IsNextLevlHasVal; }
    }
  }
}
