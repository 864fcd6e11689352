/*
 * Carries one protobuf list, field 1, of WELTATROTianCiHongFuData entries. The field initializer
 * keeps the list non-null even when no entries arrive.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2064)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_TianCiHongFuLogin
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.WELTATROTianCiHongFuData")]
    public List<WELTATROTianCiHongFuData> TianCiHongFuDataList = new List<WELTATROTianCiHongFuData>();

  }
}
