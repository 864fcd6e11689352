/*
 * protobuf-net contract under MessageAttribute number 2074 with one required bool, IsQuick. A flag
 * tracks assignment, so IsQuickSpecified can tell an explicit false apart from a value that was
 * never set.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2074)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_UpdateWanGuPropExp
  {
    private bool IsQuickHasVal;
    public bool _IsQuick;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public bool IsQuick
    {
      get { return _IsQuick; }
      set { _IsQuick = value; IsQuickHasVal = true; }
    }
    public bool IsQuickSpecified
    {
      get { var x = this.IsQuick; return IsQuickHasVal; }
    }
  }
}
