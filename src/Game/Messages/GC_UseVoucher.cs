/*
 * Holds three required ints and one required bool, fields 1 to 4, each behind a property whose
 * setter records that a value was given. The XSpecified properties expose those records and never
 * look at the value itself, so false or zero still counts as given.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2017)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_UseVoucher
  {
    private bool RmbIdHasVal;
    public int _RmbId;
    private bool AmountHasVal;
    public int _Amount;
    private bool MatchedHasVal;
    public bool _Matched;
    private bool UsesTypeHasVal;
    public int _UsesType;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int RmbId
    {
      get { return _RmbId; }
      set { _RmbId = value; RmbIdHasVal = true; }
    }
    public bool RmbIdSpecified
    {
      get { var x = this.RmbId; return RmbIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Amount
    {
      get { return _Amount; }
      set { _Amount = value; AmountHasVal = true; }
    }
    public bool AmountSpecified
    {
      get { var x = this.Amount; return AmountHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public bool Matched
    {
      get { return _Matched; }
      set { _Matched = value; MatchedHasVal = true; }
    }
    public bool MatchedSpecified
    {
      // For Matched, a false set through the setter and a false never set read the same. Only this
      // property tells them apart.
      get { var x = this.Matched; return MatchedHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public int UsesType
    {
      get { return _UsesType; }
      set { _UsesType = value; UsesTypeHasVal = true; }
    }
    public bool UsesTypeSpecified
    {
      get { var x = this.UsesType; return UsesTypeHasVal; }
    }
  }
}
