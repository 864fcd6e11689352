/*
 * Groups a list of WELTATROEquipItem entries as repeated protobuf member 1 of message number 1818.
 * The list starts empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1818)]
  [global::ProtoBuf.ProtoContract()]
  public class SiXiangEquipList
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.WELTATROEquipItem")]
    public List<WELTATROEquipItem> Equips = new List<WELTATROEquipItem>();

  }
}
