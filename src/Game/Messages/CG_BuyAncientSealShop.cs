/*
 * Client purchase message for the ancient seal shop: a required TabId at field 1 and BuyCount at
 * field 2, each tracked by a has-value flag set in its setter.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2041)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_BuyAncientSealShop
  {
    private bool TabIdHasVal;
    public int _TabId;
    private bool BuyCountHasVal;
    public int _BuyCount;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int TabId
    {
      get { return _TabId; }
      set { _TabId = value; TabIdHasVal = true; }
    }
    public bool TabIdSpecified
    {
      get { var x = this.TabId; return TabIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int BuyCount
    {
      get { return _BuyCount; }
      // Assign through BuyCount; writing _BuyCount directly leaves BuyCountSpecified false.
      set { _BuyCount = value; BuyCountHasVal = true; }
    }
    public bool BuyCountSpecified
    {
      get { var x = this.BuyCount; return BuyCountHasVal; }
    }
  }
}
