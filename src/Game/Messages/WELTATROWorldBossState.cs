/*
 * Carries an int WorldBossId and an int RespawnTime under protobuf tags 1 and 2, each paired with
 * a flag that its setter raises and its XxxSpecified getter returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROWorldBossState
  {
    private bool WorldBossIdHasVal;
    public int _WorldBossId;
    private bool RespawnTimeHasVal;
    /// <summary>
    /// RespawnTime is a 32-bit int, and its unit is not set by this class.
    /// </summary>
    public int _RespawnTime;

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

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int RespawnTime
    {
      get { return _RespawnTime; }
      set { _RespawnTime = value; RespawnTimeHasVal = true; }
    }
    public bool RespawnTimeSpecified
    {
      get { var x = this.RespawnTime; return RespawnTimeHasVal; }
    }
  }
}
