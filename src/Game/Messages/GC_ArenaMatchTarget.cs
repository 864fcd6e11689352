using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2083)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ArenaMatchTarget
  {
    private bool NameHasVal;
    public string _Name;
    private bool LevelHasVal;
    public int _Level;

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
    public int Level
    {
      get { return _Level; }
      set { _Level = value; LevelHasVal = true; }
    }
    public bool LevelSpecified
    {
      get { var x = this.Level; return LevelHasVal; }
    }
  }
}
