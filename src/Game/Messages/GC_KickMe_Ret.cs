/*
 * Message tagged 2001 carrying one required int, reason. reasonSpecified turns true once the
 * setter runs, including during deserialization through the property.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2001)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_KickMe_Ret
  {
    private bool reasonHasVal;
    public int _reason;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int reason
    {
      get { return _reason; }
      set { _reason = value; reasonHasVal = true; }
    }
    public bool reasonSpecified
    {
      get { var x = this.reason; return reasonHasVal; }
    }
  }
}
