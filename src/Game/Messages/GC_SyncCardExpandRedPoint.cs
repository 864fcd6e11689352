/*
 * Message tagged 2131 carrying one required bool, RedPoint. RedPointSpecified tells an assigned
 * false apart from an unassigned value, since both read false.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2131)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SyncCardExpandRedPoint
  {
    private bool RedPointHasVal;
    public bool _RedPoint;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public bool RedPoint
    {
      get { return _RedPoint; }
      set { _RedPoint = value; RedPointHasVal = true; }
    }
    public bool RedPointSpecified
    {
      get { var x = this.RedPoint; return RedPointHasVal; }
    }
  }
}
