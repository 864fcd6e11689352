/*
 * Holds two independent protobuf lists, MissionList as field 1 and ShopList as field 2. Both start
 * empty, and nothing here ties their lengths or order together.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2057)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_TreasureHunt_Ret
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.WELTATROBonusStatus")]
    public List<WELTATROBonusStatus> MissionList = new List<WELTATROBonusStatus>();
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.WELTATROShopStatus")]
    public List<WELTATROShopStatus> ShopList = new List<WELTATROShopStatus>();
  }
}
