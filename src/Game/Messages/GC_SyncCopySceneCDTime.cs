/*
 * Message tagged 2124 with two required ints, CopySceneId in field 1 and CDTime in field 2, both
 * in the value-plus-flag pattern.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2124)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SyncCopySceneCDTime
  {
    private bool CopySceneIdHasVal;
    public int _CopySceneId;
    private bool CDTimeHasVal;
    public int _CDTime;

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

    /// <summary>
    /// CDTime is a plain int with no unit or range enforced here. Setting it does not affect
    /// CopySceneId's flag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int CDTime
    {
      get { return _CDTime; }
      set { _CDTime = value; CDTimeHasVal = true; }
    }
    public bool CDTimeSpecified
    {
      get { var x = this.CDTime; return CDTimeHasVal; }
    }
  }
}
