/*
 * Message tagged 2087 declares no fields, so its protobuf body is empty.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2087)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_JuBaoPenGrandPrize_Ret
  {
  }
}
