/*
 * Message tagged 2037 with two required ints, GroupPointId in field 1 and ObjId in field 2. Each
 * has a flag raised by its setter and reported by its Specified property.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2037)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SkillOnGroupPointFinish
  {
    private bool GroupPointIdHasVal;
    public int _GroupPointId;
    private bool ObjIdHasVal;
    public int _ObjId;

    /// <summary>
    /// Setting GroupPointId does not raise ObjId's flag, because the two are tracked separately.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int GroupPointId
    {
      get { return _GroupPointId; }
      set { _GroupPointId = value; GroupPointIdHasVal = true; }
    }
    public bool GroupPointIdSpecified
    {
      get { var x = this.GroupPointId; return GroupPointIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int ObjId
    {
      get { return _ObjId; }
      set { _ObjId = value; ObjIdHasVal = true; }
    }
    public bool ObjIdSpecified
    {
      get { var x = this.ObjId; return ObjIdHasVal; }
    }
  }
}
