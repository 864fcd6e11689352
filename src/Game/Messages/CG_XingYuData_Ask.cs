/*
 * Empty protobuf-net contract tagged with MessageAttribute number 2049; it has no fields.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2049)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_XingYuData_Ask
  {
  }
}
