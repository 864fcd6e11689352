/*
 * Message tagged 2121 carrying one required long, Damage, so values past the int range fit.
 * DamageSpecified reports only whether the setter ran.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2121)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SyncCoinSCDamage
  {
    private bool DamageHasVal;
    public long _Damage;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public long Damage
    {
      get { return _Damage; }
      set { _Damage = value; DamageHasVal = true; }
    }
    public bool DamageSpecified
    {
      get { var x = this.Damage; return DamageHasVal; }
    }
  }
}
