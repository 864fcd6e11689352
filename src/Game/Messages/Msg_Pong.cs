/*
 * Defines the pong reply as a protobuf-net contract with two long times under tags 1 and 2. Each
 * time has a flag that turns true only when its property setter runs, and an XxxSpecified getter
 * that reports that flag.
 */
using ProtoBuf;

namespace Shark
{
  /// <summary>
  /// Tags the type with message number 2000.
  /// </summary>
  [global::MessageAttribute((ushort)2000)]
  [global::ProtoBuf.ProtoContract()]
  public class Msg_Pong
  {
    private bool send_ping_timeHasVal;
    public long _send_ping_time;
    private bool send_pong_timeHasVal;
    public long _send_pong_time;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public long send_ping_time
    {
      get { return _send_ping_time; }
      set { _send_ping_time = value; send_ping_timeHasVal = true; }
    }
    public bool send_ping_timeSpecified
    {
      get { var x = this.send_ping_time; return send_ping_timeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public long send_pong_time
    {
      get { return _send_pong_time; }
      set { _send_pong_time = value; send_pong_timeHasVal = true; }
    }
    public bool send_pong_timeSpecified
    {
      get { var x = this.send_pong_time; return send_pong_timeHasVal; }
    }
  }
}
