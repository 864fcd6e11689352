/*
 * protobuf-net contract under MessageAttribute number 2081 with a required int OptType (field 1)
 * and six optional members on fields 2 to 7: four longs (CurHp, HpMax, CurLingGang and
 * MaxLingGang), a bool IsLingGangCD and a long StartTime. Each member's setter sets a private flag
 * that its Specified property returns, so a reader can tell which optional values were supplied.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2081)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ArenaMatch_Ret
  {
    private bool OptTypeHasVal;
    public int _OptType;
    private bool CurHpHasVal;
    public long _CurHp;
    private bool HpMaxHasVal;
    public long _HpMax;
    private bool CurLingGangHasVal;
    public long _CurLingGang;
    private bool MaxLingGangHasVal;
    public long _MaxLingGang;
    private bool IsLingGangCDHasVal;
    public bool _IsLingGangCD;
    private bool StartTimeHasVal;
    public long _StartTime;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int OptType
    {
      get { return _OptType; }
      set { _OptType = value; OptTypeHasVal = true; }
    }
    public bool OptTypeSpecified
    {
      get { var x = this.OptType; return OptTypeHasVal; }
    }

    /// <summary>
    /// Each of the optional fields 2 to 7 can be supplied on its own. For example, assigning CurHp
    /// = 0 and nothing else makes CurHpSpecified true while HpMaxSpecified stays false.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public long CurHp
    {
      get { return _CurHp; }
      set { _CurHp = value; CurHpHasVal = true; }
    }
    public bool CurHpSpecified
    {
      get { var x = this.CurHp; return CurHpHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
    public long HpMax
    {
      get { return _HpMax; }
      set { _HpMax = value; HpMaxHasVal = true; }
    }
    public bool HpMaxSpecified
    {
      get { var x = this.HpMax; return HpMaxHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false)]
    public long CurLingGang
    {
      get { return _CurLingGang; }
      set { _CurLingGang = value; CurLingGangHasVal = true; }
    }
    public bool CurLingGangSpecified
    {
      get { var x = this.CurLingGang; return CurLingGangHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false)]
    public long MaxLingGang
    {
      get { return _MaxLingGang; }
      set { _MaxLingGang = value; MaxLingGangHasVal = true; }
    }
    public bool MaxLingGangSpecified
    {
      get { var x = this.MaxLingGang; return MaxLingGangHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false)]
    public bool IsLingGangCD
    {
      get { return _IsLingGangCD; }
      set { _IsLingGangCD = value; IsLingGangCDHasVal = true; }
    }
    /// <summary>
    /// An explicit false still makes this true, so check this flag, not the bool, to learn whether
    /// the value was supplied.
    /// </summary>
    public bool IsLingGangCDSpecified
    {
      get { var x = this.IsLingGangCD; return IsLingGangCDHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false)]
    public long StartTime
    {
      get { return _StartTime; }
      set { _StartTime = value; StartTimeHasVal = true; }
    }
    public bool StartTimeSpecified
    {
      get { var x = this.StartTime; return StartTimeHasVal; }
    }
  }
}
