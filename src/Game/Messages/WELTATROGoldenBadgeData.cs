/*
 * Carries an int Id and an int Level under protobuf tags 1 and 2. Each setter records that its
 * value was given, and IdSpecified and LevelSpecified report those records.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROGoldenBadgeData
  {
    /// <summary>
    /// Flags start false and no code here resets them.
    /// </summary>
    private bool IdHasVal;
    public int _Id;
    private bool LevelHasVal;
    public int _Level;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; IdHasVal = true; }
    }
    public bool IdSpecified
    {
      get { var x = this.Id; return IdHasVal; }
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
