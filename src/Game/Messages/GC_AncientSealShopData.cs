/*
 * protobuf-net contract under MessageAttribute number 2040 holding a list of AncientShopItemData
 * on field 1 and a required int ShopEndTime on field 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2040)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_AncientSealShopData
  {
    /// <summary>
    /// This list field has the same name as the class; it starts empty and has no Specified flag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.AncientShopItemData")]
    public List<AncientShopItemData> AncientSealShopData = new List<AncientShopItemData>();
    private bool ShopEndTimeHasVal;
    public int _ShopEndTime;

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int ShopEndTime
    {
      get { return _ShopEndTime; }
      set { _ShopEndTime = value; ShopEndTimeHasVal = true; }
    }
    public bool ShopEndTimeSpecified
    {
      get { var x = this.ShopEndTime; return ShopEndTimeHasVal; }
    }
  }
}
