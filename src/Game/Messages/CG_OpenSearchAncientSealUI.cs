/*
 * Empty protobuf-net contract tagged with MessageAttribute number 2043; it has no fields.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2043)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_OpenSearchAncientSealUI
  {
  }
}
