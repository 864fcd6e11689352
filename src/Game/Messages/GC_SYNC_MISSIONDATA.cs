/*
 * Message tagged 2110 with four repeated int lists in fields 1 to 4, each starting empty. Nothing
 * here keeps DataIdList and DataValueList the same length or pairs their entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2110)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SYNC_MISSIONDATA
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.int")]
    public List<int> DataIdList = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.int")]
    public List<int> DataValueList = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.int")]
    public List<int> FlagIdList = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.int")]
    public List<int> DoneMissionList = new List<int>();
  }
}
