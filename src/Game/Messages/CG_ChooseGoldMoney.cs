/*
 * Client message with one required ChooseType at field 1, whose setter marks ChooseTypeSpecified
 * true, including when it assigns 0.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2104)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_ChooseGoldMoney
  {
    private bool ChooseTypeHasVal;
    public int _ChooseType;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int ChooseType
    {
      get { return _ChooseType; }
      set { _ChooseType = value; ChooseTypeHasVal = true; }
    }
    public bool ChooseTypeSpecified
    {
      get { var x = this.ChooseType; return ChooseTypeHasVal; }
    }
  }
}
