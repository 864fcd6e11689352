/*
 * Empty protobuf-net contract tagged with MessageAttribute number 2082; it has no fields.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2082)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ArenaPKEnd_Ret
  {
  }
}
