/*
 * Describes one item stack: a long Guid, an int Id and an int Count under protobuf tags 1 to 3,
 * each with a setter-raised flag read by its XxxSpecified getter.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROItemUnit
  {
    private bool GuidHasVal;
    /// <summary>
    /// The tag numbers 1, 2 and 3 fix the wire layout, so renumbering one breaks reading of data
    /// written with the old numbers.
    /// </summary>
    public long _Guid;
    private bool IdHasVal;
    public int _Id;
    private bool CountHasVal;
    public int _Count;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; GuidHasVal = true; }
    }
    public bool GuidSpecified
    {
      get { var x = this.Guid; return GuidHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; IdHasVal = true; }
    }
    public bool IdSpecified
    {
      get { var x = this.Id; return IdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int Count
    {
      get { return _Count; }
      set { _Count = value; CountHasVal = true; }
    }
    public bool CountSpecified
    {
      get { var x = this.Count; return CountHasVal; }
    }
  }
}
