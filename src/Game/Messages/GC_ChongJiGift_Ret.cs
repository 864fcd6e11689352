/*
 * Empty protobuf-net contract tagged with MessageAttribute number 2021; it has no fields.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2021)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ChongJiGift_Ret
  {
  }
}
