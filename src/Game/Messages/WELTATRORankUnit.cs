using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATRORankUnit
  {
    private bool RankIdHasVal;
    public int _RankId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int RankId
    {
      get { return _RankId; }
      set { _RankId = value; RankIdHasVal = true; }
    }
    public bool RankIdSpecified
    {
      get { var x = this.RankId; return RankIdHasVal; }
    }
  }
}
