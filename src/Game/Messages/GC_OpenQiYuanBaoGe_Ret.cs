using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2632)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_OpenQiYuanBaoGe_Ret
  {
  }
}
