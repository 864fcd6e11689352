/*
 * Holds four ints and one bool as required protobuf fields 1 to 5. Each goes through a property
 * whose setter marks a private HasVal flag, and the matching XSpecified property returns that
 * flag. A value therefore counts as present only after its setter has run, either in code or when
 * protobuf-net fills the object.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2075)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_UpdateWanGuPropExp
  {
    private bool CriticalCountHasVal;
    public int _CriticalCount;
    private bool IsQuickHasVal;
    public bool _IsQuick;
    private bool MoneyCostHasVal;
    public int _MoneyCost;
    private bool nLevelHasVal;
    public int _nLevel;
    private bool nExpHasVal;
    public int _nExp;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int CriticalCount
    {
      get { return _CriticalCount; }
      set { _CriticalCount = value; CriticalCountHasVal = true; }
    }
    public bool CriticalCountSpecified
    {
      // Reports presence, not the value. Setting CriticalCount to 0 still makes this true, while a
      // fresh object reports false even though the value also reads 0.
      get { var x = this.CriticalCount; return CriticalCountHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public bool IsQuick
    {
      get { return _IsQuick; }
      set { _IsQuick = value; IsQuickHasVal = true; }
    }
    public bool IsQuickSpecified
    {
      get { var x = this.IsQuick; return IsQuickHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int MoneyCost
    {
      get { return _MoneyCost; }
      set { _MoneyCost = value; MoneyCostHasVal = true; }
    }
    public bool MoneyCostSpecified
    {
      get { var x = this.MoneyCost; return MoneyCostHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public int nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; nLevelHasVal = true; }
    }
    public bool nLevelSpecified
    {
      get { var x = this.nLevel; return nLevelHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public int nExp
    {
      get { return _nExp; }
      set { _nExp = value; nExpHasVal = true; }
    }
    public bool nExpSpecified
    {
      get { var x = this.nExp; return nExpHasVal; }
    }
  }
}
