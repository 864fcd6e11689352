/*
 * Message tagged 2095 carrying one required bool, IsSuccess. IsSuccessSpecified separates an
 * assigned false from one never assigned, since both read false.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2095)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ShenMoJiangYuBuyKillBossTire_Ret
  {
    private bool IsSuccessHasVal;
    public bool _IsSuccess;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public bool IsSuccess
    {
      get { return _IsSuccess; }
      set { _IsSuccess = value; IsSuccessHasVal = true; }
    }
    public bool IsSuccessSpecified
    {
      get { var x = this.IsSuccess; return IsSuccessHasVal; }
    }
  }
}
