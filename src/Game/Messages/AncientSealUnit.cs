/*
 * Protobuf contract for one ancient seal entry: a required TreasureLevel at field 1 and TreasureId
 * at field 2, each with a flag recording whether it was set.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class AncientSealUnit
  {
    private bool TreasureLevelHasVal;
    public int _TreasureLevel;
    private bool TreasureIdHasVal;
    public int _TreasureId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int TreasureLevel
    {
      get { return _TreasureLevel; }
      // Only the property raises the flag; writing _TreasureLevel directly leaves
      // TreasureLevelSpecified false.
      set { _TreasureLevel = value; TreasureLevelHasVal = true; }
    }
    public bool TreasureLevelSpecified
    {
      get { var x = this.TreasureLevel; return TreasureLevelHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int TreasureId
    {
      get { return _TreasureId; }
      set { _TreasureId = value; TreasureIdHasVal = true; }
    }
    public bool TreasureIdSpecified
    {
      get { var x = this.TreasureId; return TreasureIdHasVal; }
    }
  }
}
