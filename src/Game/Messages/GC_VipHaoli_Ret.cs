/*
 * Holds two required ints, Action and Param, as fields 1 and 2, plus an optional
 * WELTATROVipHaoliData as field 3. The ints report presence from their setter flags alone, while
 * DataSpecified also requires Data to be non-null.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2024)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_VipHaoli_Ret
  {
    private bool ActionHasVal;
    public int _Action;
    private bool ParamHasVal;
    public int _Param;
    private bool DataHasVal;
    public WELTATROVipHaoliData _Data;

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

    /// <summary>
    /// Marked IsRequired = false, unlike the two ints. Setting Data to null raises DataHasVal yet
    /// leaves DataSpecified false.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
    public WELTATROVipHaoliData Data
    {
      get { return _Data; }
      set { _Data = value; DataHasVal = true; }
    }
    public bool DataSpecified
    {
      get { return Data != default(global::Shark.WELTATROVipHaoliData) && DataHasVal; }
    }
  }
}
