/*
 * Message with no fields that TeamManager.RequestQuitTeam sends to leave the team.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2106)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_LeaveTeam
  {
  }
}
