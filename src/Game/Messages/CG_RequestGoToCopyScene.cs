/*
 * protobuf-net contract under MessageAttribute number 2103 with one required int, CopySceneId, as
 * field 1. CopySceneIdSpecified becomes true only after the property setter runs.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2103)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_RequestGoToCopyScene
  {
    private bool CopySceneIdHasVal;
    public int _CopySceneId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int CopySceneId
    {
      get { return _CopySceneId; }
      set { _CopySceneId = value; CopySceneIdHasVal = true; }
    }
    public bool CopySceneIdSpecified
    {
      get { var x = this.CopySceneId; return CopySceneIdHasVal; }
    }
  }
}
