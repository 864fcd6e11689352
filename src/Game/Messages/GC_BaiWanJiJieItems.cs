/*
 * protobuf-net contract under MessageAttribute number 2034 holding one int list on field 1,
 * created empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2034)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_BaiWanJiJieItems
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.int")]
    public List<int> BaiWanJiJieItems = new List<int>();
  }
}
