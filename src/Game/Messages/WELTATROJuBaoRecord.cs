using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROJuBaoRecord
  {
    private bool NameHasVal;
    public string _Name;
    private bool ItemIdHasVal;
    public int _ItemId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; NameHasVal = true; }
    }
    public bool NameSpecified
    {
      get { return Name != default(global::System.String) && NameHasVal; }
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
