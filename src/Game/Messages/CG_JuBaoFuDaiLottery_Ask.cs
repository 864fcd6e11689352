/*
 * Client lottery request with one required int Action at field 1; ActionSpecified reports whether
 * the setter has been called.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2018)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_JuBaoFuDaiLottery_Ask
  {
    private bool ActionHasVal;
    public int _Action;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Action
    {
      get { return _Action; }
      set { _Action = value; ActionHasVal = true; }
    }
    public bool ActionSpecified
    {
      get { var x = this.Action; return ActionHasVal; }
    }
  }
}
