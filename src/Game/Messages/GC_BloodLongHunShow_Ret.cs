/*
 * Empty protobuf-net contract tagged with MessageAttribute number 2097; it has no fields.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2097)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_BloodLongHunShow_Ret
  {
  }
}
