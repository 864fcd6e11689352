/*
 * Empty protobuf-net contract tagged with MessageAttribute number 2120; it has no fields.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2120)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_CoinSceneEnd
  {
  }
}
