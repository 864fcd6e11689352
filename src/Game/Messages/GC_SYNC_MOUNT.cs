/*
 * Message tagged 2112 holding one repeated int list, MountIdList, which starts empty rather than
 * null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2112)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SYNC_MOUNT
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.int")]
    public List<int> MountIdList = new List<int>();
  }
}
