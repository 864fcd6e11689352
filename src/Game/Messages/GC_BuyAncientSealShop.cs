/*
 * protobuf-net contract under MessageAttribute number 2042 with a required int Status as field 1
 * and a required AncientShopItemData, BuyShopData, as field 2.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2042)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_BuyAncientSealShop
  {
    private bool StatusHasVal;
    public int _Status;
    private bool BuyShopDataHasVal;
    public AncientShopItemData _BuyShopData;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Status
    {
      get { return _Status; }
      set { _Status = value; StatusHasVal = true; }
    }
    public bool StatusSpecified
    {
      get { var x = this.Status; return StatusHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public AncientShopItemData BuyShopData
    {
      get { return _BuyShopData; }
      set { _BuyShopData = value; BuyShopDataHasVal = true; }
    }
    /// <summary>
    /// Although field 2 is marked required, this still reports false while BuyShopData equals its
    /// type's default or was never assigned through the setter.
    /// </summary>
    public bool BuyShopDataSpecified
    {
      get { return BuyShopData != default(global::Shark.AncientShopItemData) && BuyShopDataHasVal; }
    }
  }
}
