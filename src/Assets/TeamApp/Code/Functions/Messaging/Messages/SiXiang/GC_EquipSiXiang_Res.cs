/*
 * Carries three required protobuf members of message number 1822: two long ids, EquipGuid and
 * UnEquipGuid, and an int OptResult. Each property setter raises its own HasVal flag, and the
 * matching Specified property returns that flag. A member therefore counts as present once it has
 * been assigned, whatever its value.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1822)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_EquipSiXiang_Res
  {
    private bool EquipGuidHasVal;
    /// <summary>
    /// These backing fields are public. Assigning them directly skips the flag, so the member then
    /// reads as unspecified.
    /// </summary>
    public long _EquipGuid;
    private bool UnEquipGuidHasVal;
    public long _UnEquipGuid;
    private bool OptResultHasVal;
    public int _OptResult;


    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public long EquipGuid
    {
      get { return _EquipGuid; }
      set { _EquipGuid = value; EquipGuidHasVal = true; }
    }
    public bool EquipGuidSpecified
    {
      get { var x = this.EquipGuid; return EquipGuidHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public long UnEquipGuid
    {
      get { return _UnEquipGuid; }
      set { _UnEquipGuid = value; UnEquipGuidHasVal = true; }
    }
    public bool UnEquipGuidSpecified
    {
      // A value of 0 set through UnEquipGuid still reports true here.
      get { var x = this.UnEquipGuid; return UnEquipGuidHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int OptResult
    {
      get { return _OptResult; }
      set { _OptResult = value; OptResultHasVal = true; }
    }
    public bool OptResultSpecified
    {
      get { var x = this.OptResult; return OptResultHasVal; }
    }
  }
}
