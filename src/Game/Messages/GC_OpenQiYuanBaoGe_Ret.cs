/*
 * Message tagged 2090 declares no fields, so its protobuf body is empty.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2090)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_OpenQiYuanBaoGe_Ret
  {
  }
}
