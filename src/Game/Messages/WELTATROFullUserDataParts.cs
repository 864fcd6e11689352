/*
 * Declares seven protobuf-net contracts with no members. Each serializes to no fields, and any
 * fields met while reading one are skipped as unknown.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROBaseData
  {
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROBytesData
  {
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROMission
  {
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROComItemBag
  {
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROUserBinaryData
  {
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROAuction
  {
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROFriend
  {
  }
}
