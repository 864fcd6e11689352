/*
 * a protobuf message of four required fields: RankId, Guid, LongParam1 and StrParam1. Each setter
 * fills its backing field and raises a private flag, and each Specified property returns that
 * flag. A field therefore counts as present only after its setter ran, not when the public backing
 * field is written directly.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATRORankUnit
  {
    private bool RankIdHasVal;
    public int _RankId;
    private bool GuidHasVal;
    public ulong _Guid;
    private bool LongParam1HasVal;
    public long _LongParam1;
    private bool StrParam1HasVal;
    public string _StrParam1;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int RankId
    {
      get { return _RankId; }
      set { _RankId = value; RankIdHasVal = true; }
    }
    public bool RankIdSpecified
    {
      get { var x = this.RankId; return RankIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public ulong Guid
    {
      get { return _Guid; }
      set { _Guid = value; GuidHasVal = true; }
    }
    public bool GuidSpecified
    {
      get { var x = this.Guid; return GuidHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public long LongParam1
    {
      get { return _LongParam1; }
      set { _LongParam1 = value; LongParam1HasVal = true; }
    }
    public bool LongParam1Specified
    {
      get { var x = this.LongParam1; return LongParam1HasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public string StrParam1
    {
      get { return _StrParam1; }
      set { _StrParam1 = value; StrParam1HasVal = true; }
    }
    public bool StrParam1Specified
    {
      // unlike the other three, StrParam1 also counts as absent when it holds null, even after the
      // setter assigned that null.
      get { return StrParam1 != default(global::System.String) && StrParam1HasVal; }
    }
  }
}
