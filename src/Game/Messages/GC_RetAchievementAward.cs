/*
 * Message tagged 2060 with two required ints, Result in field 1 and Id in field 2. Each is paired
 * with a flag that its setter raises.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2060)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_RetAchievementAward
  {
    private bool ResultHasVal;
    public int _Result;
    private bool IdHasVal;
    public int _Id;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Result
    {
      get { return _Result; }
      set { _Result = value; ResultHasVal = true; }
    }
    public bool ResultSpecified
    {
      get { var x = this.Result; return ResultHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; IdHasVal = true; }
    }
    /// <summary>
    /// Reports only whether Id was assigned, so an assigned 0 reads true.
    /// </summary>
    public bool IdSpecified
    {
      get { var x = this.Id; return IdHasVal; }
    }
  }
}
