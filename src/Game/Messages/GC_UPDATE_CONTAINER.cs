/*
 * Pairs an int container type (field 1) with a WELTATROItemUnit list (field 2). Field numbers, not
 * declaration order, fix the wire layout.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2111)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_UPDATE_CONTAINER
  {
    private bool ContainerTypeHasVal;
    public int _ContainerType;
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.WELTATROItemUnit")]
    public List<WELTATROItemUnit> ItemList = new List<WELTATROItemUnit>();

    /// <summary>
    /// Starts at 1 and counts up, so EquipPack is 2 and GuShenBag is 5. ContainerType is a plain
    /// int, and nothing checks it against this range.
    /// </summary>
    public enum EContainerType
    {
      BackPack = 1,
      EquipPack,
      SiXiangBag,
      SiXiangPetBag,
      GuShenBag,
    }

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int ContainerType
    {
      get { return _ContainerType; }
      set { _ContainerType = value; ContainerTypeHasVal = true; }
    }
    public bool ContainerTypeSpecified
    {
      get { var x = this.ContainerType; return ContainerTypeHasVal; }
    }
  }
}
