/*
 * protobuf-net contract under MessageAttribute number 2028 with required ints Action (field 1) and
 * Param (field 2), an optional WELTATRO_BlackCard named Data (field 3), and a nested enum numbered
 * 0 to 4. Each member's setter sets a private flag that its Specified property returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2028)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_BlackCard_Ret
  {
    /// <summary>
    /// Event_BCTypeInitReturn is 0, the same as an unassigned int, so an Action that was never set
    /// reads as that value and only ActionSpecified tells the two cases apart. Comparing Action
    /// with these names needs a cast.
    /// </summary>
    public enum EBCActionCallBackType
    {
      Event_BCTypeInitReturn = 0,
      Event_BCTypeTaskRewardsReturn = 1,
      Event_BCTypeFreeRewardsReturn = 2,
      Event_BCTypePaidRewardsReturn = 3,
      Event_BCTypeTotalAwardRewardsReturn = 4,
    }

    private bool ActionHasVal;
    public int _Action;
    private bool ParamHasVal;
    public int _Param;
    private bool DataHasVal;
    public WELTATRO_BlackCard _Data;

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

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
    public WELTATRO_BlackCard Data
    {
      get { return _Data; }
      set { _Data = value; DataHasVal = true; }
    }
    /// <summary>
    /// Needs a setter call and a non-default Data, so a message without field 3 reports false.
    /// </summary>
    public bool DataSpecified
    {
      get { return Data != default(global::Shark.WELTATRO_BlackCard) && DataHasVal; }
    }
  }
}
