/*
 * Wraps one long, EquipGuid, as required protobuf member 1 of message number 1821. The setter
 * marks it as set, and EquipGuidSpecified reports that mark rather than the value.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1821)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_EquipSiXiang_Req
  {
    private bool EquipGuidHasVal;
    public long _EquipGuid;

    [global::ProtoBuf.ProtoMemberAttribute( 1, IsRequired = true)]
    public long EquipGuid
    {
      get { return _EquipGuid; }
      set { _EquipGuid = value; EquipGuidHasVal = true; }
    }
    public bool EquipGuidSpecified
    {
      get { var x = this.EquipGuid; return EquipGuidHasVal; }
    }
  }
}
