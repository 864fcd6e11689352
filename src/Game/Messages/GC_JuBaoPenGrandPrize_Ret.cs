using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2629)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_JuBaoPenGrandPrize_Ret
  {
  }
}
