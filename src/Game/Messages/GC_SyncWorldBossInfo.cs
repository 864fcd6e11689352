/*
 * Message tagged 2122 with an optional int SceneId in field 1, plus repeated
 * WELTATROWorldBossState and WELTATROWorldBossTire lists in fields 2 and 3, both starting empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2122)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SyncWorldBossInfo
  {
    private bool SceneIdHasVal;
    public int _SceneId;
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.WELTATROWorldBossState")]
    public List<WELTATROWorldBossState> BossList = new List<WELTATROWorldBossState>();
    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.WELTATROWorldBossTire")]
    public List<WELTATROWorldBossTire> TireList = new List<WELTATROWorldBossTire>();

    /// <summary>
    /// SceneId is optional, yet SceneIdSpecified checks only the flag, so an assigned 0 still reads
    /// as present.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false)]
    public int SceneId
    {
      get { return _SceneId; }
      set { _SceneId = value; SceneIdHasVal = true; }
    }
    public bool SceneIdSpecified
    {
      get { var x = this.SceneId; return SceneIdHasVal; }
    }
  }
}
