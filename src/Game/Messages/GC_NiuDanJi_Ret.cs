/*
 * Message tagged 2088 carrying one required int, ItemId. Writing _ItemId directly bypasses the
 * flag, so ItemIdSpecified stays false.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2088)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_NiuDanJi_Ret
  {
    private bool ItemIdHasVal;
    public int _ItemId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int ItemId
    {
      get { return _ItemId; }
      set { _ItemId = value; ItemIdHasVal = true; }
    }
    public bool ItemIdSpecified
    {
      get { var x = this.ItemId; return ItemIdHasVal; }
    }
  }
}
