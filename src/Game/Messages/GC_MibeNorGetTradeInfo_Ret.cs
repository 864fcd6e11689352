/*
 * Message tagged 2019 with a required int ret and an optional string tradeInfo, both in the
 * value-plus-flag pattern.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2019)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_MibeNorGetTradeInfo_Ret
  {
    private bool retHasVal;
    public int _ret;
    private bool tradeInfoHasVal;
    public string _tradeInfo;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; retHasVal = true; }
    }
    public bool retSpecified
    {
      get { var x = this.ret; return retHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public string tradeInfo
    {
      get { return _tradeInfo; }
      set { _tradeInfo = value; tradeInfoHasVal = true; }
    }
    public bool tradeInfoSpecified
    {
      // False when tradeInfo is null or was never set. An empty string that was assigned still
      // counts as specified.
      get { return tradeInfo != default(global::System.String) && tradeInfoHasVal; }
    }
  }
}
