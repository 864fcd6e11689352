using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2505)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_OpenSearchAncientSealUI
  {
  }
}
