/*
 * Declares a protobuf-net contract with no members, so it reads and writes no fields.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATRORechargeActivityData
  {
  }
}
