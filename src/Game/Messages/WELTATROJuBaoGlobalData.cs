/*
 * Carries one int DrawCount under protobuf tag 1, and DrawCountSpecified is true only once the
 * property setter has run for this object.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROJuBaoGlobalData
  {
    private bool DrawCountHasVal;
    public int _DrawCount;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int DrawCount
    {
      get { return _DrawCount; }
      set { _DrawCount = value; DrawCountHasVal = true; }
    }
    public bool DrawCountSpecified
    {
      get { var x = this.DrawCount; return DrawCountHasVal; }
    }
  }
}
