/*
 * Protobuf contract holding one required TabId at field 1, with a flag that records whether its
 * setter ran.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class AncientShopItemData
  {
    private bool TabIdHasVal;
    public int _TabId;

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
  }
}
