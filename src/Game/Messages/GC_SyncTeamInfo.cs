/*
 * Message tagged 2123 carrying one required ulong, TeamId. TeamIdSpecified is false until the
 * setter runs, even though TeamId already reads 0.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2123)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SyncTeamInfo
  {
    private bool TeamIdHasVal;
    public ulong _TeamId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public ulong TeamId
    {
      get { return _TeamId; }
      set { _TeamId = value; TeamIdHasVal = true; }
    }
    public bool TeamIdSpecified
    {
      get { var x = this.TeamId; return TeamIdHasVal; }
    }
  }
}
