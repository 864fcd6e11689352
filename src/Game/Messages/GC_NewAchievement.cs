/*
 * Message tagged 2059 carrying one required int, Id. The setter raises the flag and IdSpecified
 * reports it.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2059)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_NewAchievement
  {
    private bool IdHasVal;
    public int _Id;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; IdHasVal = true; }
    }
    public bool IdSpecified
    {
      get { var x = this.Id; return IdHasVal; }
    }
  }
}
