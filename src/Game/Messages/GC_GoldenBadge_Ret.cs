/*
 * Message tagged 2025 holding one repeated field of WELTATROGoldenBadgeData entries, which starts
 * as an empty list rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2025)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_GoldenBadge_Ret
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.WELTATROGoldenBadgeData")]
    public List<WELTATROGoldenBadgeData> DataList = new List<WELTATROGoldenBadgeData>();
  }
}
