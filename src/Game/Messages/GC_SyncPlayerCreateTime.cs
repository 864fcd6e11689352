/*
 * Message tagged 2096 carrying one required string, PlayerCreateTime, kept as text with no parsing
 * here. Its Specified property is false while the string is null, even after the setter ran.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2096)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SyncPlayerCreateTime
  {
    private bool PlayerCreateTimeHasVal;
    public string _PlayerCreateTime;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public string PlayerCreateTime
    {
      get { return _PlayerCreateTime; }
      set { _PlayerCreateTime = value; PlayerCreateTimeHasVal = true; }
    }
    public bool PlayerCreateTimeSpecified
    {
      get { return PlayerCreateTime != default(global::System.String) && PlayerCreateTimeHasVal; }
    }
  }
}
