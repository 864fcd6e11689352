/*
 * Holds one string Name under protobuf tag 2, and NameSpecified is true only after the setter has
 * run with a non-null value.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROArenaRankUnit
  {
    private bool NameHasVal;
    public string _Name;

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; NameHasVal = true; }
    }
    public bool NameSpecified
    {
      get { return Name != default(global::System.String) && NameHasVal; }
    }
  }
}
