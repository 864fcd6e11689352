/*
 * Message tagged 2098 carrying one required WELTATRORongYaoAwake object. DataSpecified is true
 * only when Data was set through the property and is not null.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2098)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_RongYaoStarUpdate_Ret
  {
    private bool DataHasVal;
    public WELTATRORongYaoAwake _Data;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public WELTATRORongYaoAwake Data
    {
      get { return _Data; }
      set { _Data = value; DataHasVal = true; }
    }
    public bool DataSpecified
    {
      get { return Data != default(global::Shark.WELTATRORongYaoAwake) && DataHasVal; }
    }
  }
}
