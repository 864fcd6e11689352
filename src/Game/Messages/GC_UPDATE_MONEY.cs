/*
 * Sends two protobuf lists, an int list as field 1 and a long list as field 2. Nothing here keeps
 * their lengths equal.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2109)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_UPDATE_MONEY
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.int")]
    public List<int> MoneyTypeList = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.long")]
    public List<long> ValueList = new List<long>();
  }
}
