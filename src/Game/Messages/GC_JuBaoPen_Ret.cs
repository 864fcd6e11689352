/*
 * Message tagged 2086 with a required Action int and an optional WELTATROJuBaoPenData object, both
 * following the value-plus-flag pattern.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2086)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_JuBaoPen_Ret
  {
    private bool ActionHasVal;
    public int _Action;
    private bool DataHasVal;
    public WELTATROJuBaoPenData _Data;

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

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public WELTATROJuBaoPenData Data
    {
      get { return _Data; }
      set { _Data = value; DataHasVal = true; }
    }
    public bool DataSpecified
    {
      get { return Data != default(global::Shark.WELTATROJuBaoPenData) && DataHasVal; }
    }

    /// <summary>
    /// Action is a plain int. Nothing in this class converts it to this enum or rejects values
    /// outside 1 and 2.
    /// </summary>
    public enum EJuBaoPenActionCallBackType
    {
      Event_JBPTypeInitReturn = 1,
      Event_JBPTypeDrawReturn = 2,
    }
  }
}
