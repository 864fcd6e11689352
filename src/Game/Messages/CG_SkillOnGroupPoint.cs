/*
 * protobuf-net contract under MessageAttribute number 2127 holding ObjId as required field 1;
 * ObjIdSpecified becomes true once the setter runs.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2127)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_SkillOnGroupPoint
  {
    private bool ObjIdHasVal;
    public int _ObjId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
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
