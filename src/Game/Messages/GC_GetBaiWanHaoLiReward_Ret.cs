/*
 * protobuf-net contract under MessageAttribute number 2033 holding two repeated fields, an int
 * list RewardIndexList (field 1) and a WELTATROBaiWanHaoLiRewardData list GlobalRewardRecord
 * (field 2), both created empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2033)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_GetBaiWanHaoLiReward_Ret
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.int")]
    public List<int> RewardIndexList = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.WELTATROBaiWanHaoLiRewardData")]
    public List<WELTATROBaiWanHaoLiRewardData> GlobalRewardRecord = new List<WELTATROBaiWanHaoLiRewardData>();
  }
}
