using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2805)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_LeaveTeam
  {
  }
}
