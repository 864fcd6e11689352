/*
 * Message tagged 2026 holding one repeated field of WELTATRORechargeActivityData entries, which
 * starts as an empty list rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2026)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_RechargeActivity_Ret
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.WELTATRORechargeActivityData")]
    public List<WELTATRORechargeActivityData> DataList = new List<WELTATRORechargeActivityData>();
  }
}
