/*
 * protobuf-net contract under MessageAttribute number 2056 pairing two required ints, Action as
 * field 1 and Param as field 2. Each setter flips its own private flag, which the matching
 * Specified property reads back.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2056)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_TreasureHunt_Ask
  {
    private bool ActionHasVal;
    public int _Action;
    private bool ParamHasVal;
    public int _Param;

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

    /// <summary>
    /// ParamSpecified does not depend on Action, so a sender can assign Action alone and Param
    /// stays reported as unset.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Param
    {
      get { return _Param; }
      set { _Param = value; ParamHasVal = true; }
    }
    public bool ParamSpecified
    {
      get { var x = this.Param; return ParamHasVal; }
    }
  }
}
