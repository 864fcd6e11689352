/*
 * Carries three ints, Tired, DieCount and TotalCount, under protobuf tags 1 to 3. Each setter
 * raises a private flag that the matching XxxSpecified getter returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROWorldBossTire
  {
    /// <summary>
    /// Flags start false and are never cleared by this class.
    /// </summary>
    private bool TiredHasVal;
    public int _Tired;
    /// <summary>
    /// DieCount and TotalCount are stored independently: nothing here keeps DieCount at or below
    /// TotalCount, and negative values pass through.
    /// </summary>
    private bool DieCountHasVal;
    public int _DieCount;
    private bool TotalCountHasVal;
    public int _TotalCount;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Tired
    {
      get { return _Tired; }
      set { _Tired = value; TiredHasVal = true; }
    }
    public bool TiredSpecified
    {
      get { var x = this.Tired; return TiredHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int DieCount
    {
      get { return _DieCount; }
      set { _DieCount = value; DieCountHasVal = true; }
    }
    public bool DieCountSpecified
    {
      get { var x = this.DieCount; return DieCountHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int TotalCount
    {
      get { return _TotalCount; }
      set { _TotalCount = value; TotalCountHasVal = true; }
    }
    public bool TotalCountSpecified
    {
      get { var x = this.TotalCount; return TotalCountHasVal; }
    }
  }
}
