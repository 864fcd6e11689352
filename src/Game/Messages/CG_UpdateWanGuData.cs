/*
 * Empty protobuf-net contract tagged with MessageAttribute number 2069; it has no fields.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2069)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_UpdateWanGuData
  {
  }
}
