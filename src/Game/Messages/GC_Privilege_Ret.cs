/*
 * Message tagged 2023 with a repeated WELTATROPrivilegeUnit list in field 1 and a required int
 * DailyGift in field 2. The list has no flag, so an absent list simply stays empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2023)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_Privilege_Ret
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.WELTATROPrivilegeUnit")]
    public List<WELTATROPrivilegeUnit> PrivilegeList = new List<WELTATROPrivilegeUnit>();
    private bool DailyGiftHasVal;
    public int _DailyGift;

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int DailyGift
    {
      get { return _DailyGift; }
      set { _DailyGift = value; DailyGiftHasVal = true; }
    }
    public bool DailyGiftSpecified
    {
      get { var x = this.DailyGift; return DailyGiftHasVal; }
    }
  }
}
