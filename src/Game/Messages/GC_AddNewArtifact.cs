/*
 * protobuf-net contract under MessageAttribute number 2078 wrapping one WELTATROArtifactUnit as
 * required field 1.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2078)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_AddNewArtifact
  {
    private bool UnitHasVal;
    public WELTATROArtifactUnit _Unit;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public WELTATROArtifactUnit Unit
    {
      get { return _Unit; }
      set { _Unit = value; UnitHasVal = true; }
    }
    /// <summary>
    /// True only when Unit differs from its type's default and has been assigned through the
    /// setter.
    /// </summary>
    public bool UnitSpecified
    {
      get { return Unit != default(global::Shark.WELTATROArtifactUnit) && UnitHasVal; }
    }
  }
}
