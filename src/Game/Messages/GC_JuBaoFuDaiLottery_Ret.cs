/*
 * Message tagged 2085 with a required Action int, an optional PrizeItem int, an optional
 * WELTATROFuDaiData object and a repeated list of WELTATROJuBaoRecord entries. The scalars and the
 * object follow the value-plus-flag pattern. The list has no flag and starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2085)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_JuBaoFuDaiLottery_Ret
  {
    private bool ActionHasVal;
    public int _Action;
    private bool PrizeItemHasVal;
    public int _PrizeItem;
    private bool DataHasVal;
    public WELTATROFuDaiData _Data;
    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.WELTATROJuBaoRecord")]
    public List<WELTATROJuBaoRecord> Records = new List<WELTATROJuBaoRecord>();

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
    /// This int is optional, but PrizeItemSpecified depends only on whether the setter ran, so an
    /// assigned 0 still counts as present.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public int PrizeItem
    {
      get { return _PrizeItem; }
      set { _PrizeItem = value; PrizeItemHasVal = true; }
    }
    public bool PrizeItemSpecified
    {
      get { var x = this.PrizeItem; return PrizeItemHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
    public WELTATROFuDaiData Data
    {
      get { return _Data; }
      set { _Data = value; DataHasVal = true; }
    }
    public bool DataSpecified
    {
      // Unlike the int properties, a null Data reads as unspecified even if the setter ran.
      get { return Data != default(global::Shark.WELTATROFuDaiData) && DataHasVal; }
    }
  }
}
