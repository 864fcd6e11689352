/*
 * protobuf-net contract under MessageAttribute number 2029 with Index as required int field 1,
 * tracked by a private flag that IndexSpecified returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2029)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_XianShiQiangGou_Ask
  {
    private bool IndexHasVal;
    public int _Index;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Index
    {
      get { return _Index; }
      set { _Index = value; IndexHasVal = true; }
    }
    public bool IndexSpecified
    {
      get { var x = this.Index; return IndexHasVal; }
    }
  }
}
