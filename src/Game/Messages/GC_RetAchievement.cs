/*
 * Message tagged 2058 with two repeated int fields, FinishId and AwardId, each starting empty.
 * Nothing links their lengths.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2058)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_RetAchievement
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.int")]
    public List<int> FinishId = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.int")]
    public List<int> AwardId = new List<int>();

  }
}
