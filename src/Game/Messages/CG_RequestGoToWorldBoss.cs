/*
 * protobuf-net contract under MessageAttribute number 2105 holding WorldBossId as required field
 * 1. Assigning through the property sets the flag, but writing _WorldBossId directly does not.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2105)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_RequestGoToWorldBoss
  {
    private bool WorldBossIdHasVal;
    public int _WorldBossId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int WorldBossId
    {
      get { return _WorldBossId; }
      set { _WorldBossId = value; WorldBossIdHasVal = true; }
    }
    public bool WorldBossIdSpecified
    {
      get { var x = this.WorldBossId; return WorldBossIdHasVal; }
    }
  }
}
