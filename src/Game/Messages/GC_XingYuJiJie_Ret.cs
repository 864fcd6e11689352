/*
 * Wraps a single XingYuJiJieInfo as required field 1. JiJieInfoSpecified is true only after the
 * setter has stored a non-null value.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2054)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_XingYuJiJie_Ret
  {
    private bool JiJieInfoHasVal;
    public XingYuJiJieInfo _JiJieInfo;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public XingYuJiJieInfo JiJieInfo
    {
      get { return _JiJieInfo; }
      set { _JiJieInfo = value; JiJieInfoHasVal = true; }
    }
    public bool JiJieInfoSpecified
    {
      get { return JiJieInfo != default(global::Shark.XingYuJiJieInfo) && JiJieInfoHasVal; }
    }
  }
}
