/*
 * protobuf-net contract under MessageAttribute number 2101 with two required ints, RankId as field
 * 1 and Page as field 2. Each setter raises its own private flag, and the matching Specified
 * property returns that flag, so the two fields are tracked separately.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2101)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_RankList_Ask
  {
    private bool RankIdHasVal;
    public int _RankId;
    private bool PageHasVal;
    public int _Page;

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

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Page
    {
      get { return _Page; }
      set { _Page = value; PageHasVal = true; }
    }
    /// <summary>
    /// False on a new instance; after Page = 0 it is true even though the value has not changed.
    /// </summary>
    public bool PageSpecified
    {
      get { var x = this.Page; return PageHasVal; }
    }
  }
}
