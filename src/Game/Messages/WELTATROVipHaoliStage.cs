/*
 * Groups the task units of one stage as a repeated protobuf field under tag 1, which starts as an
 * empty list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROVipHaoliStage
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.WELTATROVipHaoliTaskUnit")]
    public List<WELTATROVipHaoliTaskUnit> TaskList = new List<WELTATROVipHaoliTaskUnit>();
  }
}
