/*
 * Two protobuf-net contracts. The outer one, under MessageAttribute number 2012, wraps a
 * WELTATROWuShuangSuit as required field 1; that nested class holds two required ints, BaseID and
 * SuitID. Every member in both classes pairs a public backing field with a private flag that its
 * property setter sets and its Specified property reads.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2012)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ActiveSuit_Ret
  {
    private bool DataHasVal;
    public WELTATROWuShuangSuit _Data;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public WELTATROWuShuangSuit Data
    {
      get { return _Data; }
      set { _Data = value; DataHasVal = true; }
    }
    /// <summary>
    /// Data is a class, so this is false while Data is null, even right after Data = null, because
    /// it needs both a non-null value and a setter call.
    /// </summary>
    public bool DataSpecified
    {
      get { return Data != default(global::Shark.WELTATROWuShuangSuit) && DataHasVal; }
    }
  }

  /// <summary>
  /// Payload class with no MessageAttribute of its own.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROWuShuangSuit
  {
    private bool BaseIDHasVal;
    public int _BaseID;
    private bool SuitIDHasVal;
    public int _SuitID;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int BaseID
    {
      get { return _BaseID; }
      set { _BaseID = value; BaseIDHasVal = true; }
    }
    public bool BaseIDSpecified
    {
      get { var x = this.BaseID; return BaseIDHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int SuitID
    {
      get { return _SuitID; }
      set { _SuitID = value; SuitIDHasVal = true; }
    }
    public bool SuitIDSpecified
    {
      get { var x = this.SuitID; return SuitIDHasVal; }
    }
  }
}
