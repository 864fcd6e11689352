/*
 * Client compound request: a required ItemId, optional IsEquipCompound and IsAllCompound flags,
 * and a list of material equipment ids as longs at field 4. The bool fields count as specified
 * whenever they are assigned, so setting false still marks them as given.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2010)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_NewCompound_Ask
  {
    private bool ItemIdHasVal;
    public int _ItemId;
    private bool IsEquipCompoundHasVal;
    public bool _IsEquipCompound;
    private bool IsAllCompoundHasVal;
    public bool _IsAllCompound;
    /// <summary>
    /// The list starts empty rather than null, so callers can add ids straight away.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.long")]
    public List<long> MaterialEquip = new List<long>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int ItemId
    {
      get { return _ItemId; }
      set { _ItemId = value; ItemIdHasVal = true; }
    }
    public bool ItemIdSpecified
    {
      get { var x = this.ItemId; return ItemIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public bool IsEquipCompound
    {
      get { return _IsEquipCompound; }
      set { _IsEquipCompound = value; IsEquipCompoundHasVal = true; }
    }
    public bool IsEquipCompoundSpecified
    {
      get { var x = this.IsEquipCompound; return IsEquipCompoundHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
    public bool IsAllCompound
    {
      get { return _IsAllCompound; }
      set { _IsAllCompound = value; IsAllCompoundHasVal = true; }
    }
    public bool IsAllCompoundSpecified
    {
      get { var x = this.IsAllCompound; return IsAllCompoundHasVal; }
    }
  }
}
