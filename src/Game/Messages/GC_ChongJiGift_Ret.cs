using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2305)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ChongJiGift_Ret
  {
  }
}
