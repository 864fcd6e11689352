using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2611)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_UpdateWanGuData
  {
  }
}
