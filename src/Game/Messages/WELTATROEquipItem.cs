using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROEquipItem
  {
    private bool ItemGuidHasVal;
    public long _ItemGuid;
    private bool ItemIdHasVal;
    public int _ItemId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public long ItemGuid
    {
      get { return _ItemGuid; }
      set { _ItemGuid = value; ItemGuidHasVal = true; }
    }
    public bool ItemGuidSpecified
    {
      get { var x = this.ItemGuid; return ItemGuidHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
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
