using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROArenaRecord
  {
    private bool NameHasVal;
    public string _Name;
    private bool IsWinHasVal;
    public bool _IsWin;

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
    public bool IsWin
    {
      get { return _IsWin; }
      set { _IsWin = value; IsWinHasVal = true; }
    }
    public bool IsWinSpecified
    {
      get { var x = this.IsWin; return IsWinHasVal; }
    }
  }
}
