/*
 * Message tagged 2055 holding one repeated int list, StarCraftOccupyList, which starts empty
 * rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2055)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_StarCraftOccupyNotice_Ret
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.int")]
    public List<int> StarCraftOccupyList = new List<int>();
  }
}
