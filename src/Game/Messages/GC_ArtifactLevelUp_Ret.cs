/*
 * protobuf-net contract under MessageAttribute number 2079 wrapping one WELTATROArtifactUnit,
 * vUnit, as required field 1.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2079)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ArtifactLevelUp_Ret
  {
    private bool vUnitHasVal;
    public WELTATROArtifactUnit _vUnit;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public WELTATROArtifactUnit vUnit
    {
      get { return _vUnit; }
      set { _vUnit = value; vUnitHasVal = true; }
    }
    /// <summary>
    /// True only after a setter call with a value other than the type's default.
    /// </summary>
    public bool vUnitSpecified
    {
      get { return vUnit != default(global::Shark.WELTATROArtifactUnit) && vUnitHasVal; }
    }
  }
}
