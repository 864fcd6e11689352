/*
 * Message tagged 2102 with a required int RankId in field 1 and a repeated WELTATRORankUnit list
 * in field 2. The list is declared before RankId, but wire order follows the attribute numbers.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2102)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_RankList_Ret
  {
    private bool RankIdHasVal;
    public int _RankId;
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.WELTATRORankUnit")]
    public List<WELTATRORankUnit> RankList = new List<WELTATRORankUnit>();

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
