/*
 * Describes one equipment item as a protobuf-net contract: a long ItemGuid, int ItemId, int
 * StarCount and bool ItemBind under tags 1 to 4. Each has a private flag raised by its setter and
 * read back by its XxxSpecified getter.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROEquipItem
  {
    /// <summary>
    /// A flag stays false on a freshly built object, so a member left at its default is told apart
    /// from one set to that same value, such as ItemBind set to false.
    /// </summary>
    private bool ItemGuidHasVal;
    public long _ItemGuid;
    private bool ItemIdHasVal;
    public int _ItemId;
    private bool StarCountHasVal;
    public int _StarCount;
    private bool ItemBindHasVal;
    public bool _ItemBind;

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

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int StarCount
    {
      get { return _StarCount; }
      set { _StarCount = value; StarCountHasVal = true; }
    }
    public bool StarCountSpecified
    {
      get { var x = this.StarCount; return StarCountHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public bool ItemBind
    {
      get { return _ItemBind; }
      set { _ItemBind = value; ItemBindHasVal = true; }
    }
    public bool ItemBindSpecified
    {
      get { var x = this.ItemBind; return ItemBindHasVal; }
    }
  }
}
