/*
 * Holds ten protobuf fields, numbered 1 to 10 in the order their properties are declared: a ulong
 * Guid, a string RoleName, long CurExp and CombatValue, and ints Level, MenPai, VipLevel, Sex,
 * RealmLevel and ShenYuLevel. Each field keeps a private flag that its setter raises, so a reader
 * can tell which fields were assigned. RoleNameSpecified is the only one that also checks the
 * value, treating null as unset.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2108)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_PLAYER_BASEATTR
  {
    private bool GuidHasVal;
    /// <summary>
    /// The 64-bit unsigned Guid is field 1; any value, 0 included, counts as given once it is set.
    /// </summary>
    public ulong _Guid;
    private bool RoleNameHasVal;
    public string _RoleName;
    private bool LevelHasVal;
    public int _Level;
    private bool MenPaiHasVal;
    public int _MenPai;
    private bool VipLevelHasVal;
    public int _VipLevel;
    private bool SexHasVal;
    public int _Sex;
    private bool CurExpHasVal;
    /// <summary>
    /// CurExp and CombatValue are long, so values beyond int range fit, and an int assigned to them
    /// widens without a cast.
    /// </summary>
    public long _CurExp;
    private bool RealmLevelHasVal;
    public int _RealmLevel;
    private bool CombatValueHasVal;
    public long _CombatValue;
    private bool ShenYuLevelHasVal;
    public int _ShenYuLevel;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public ulong Guid
    {
      get { return _Guid; }
      set { _Guid = value; GuidHasVal = true; }
    }
    public bool GuidSpecified
    {
      get { var x = this.Guid; return GuidHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public string RoleName
    {
      get { return _RoleName; }
      set { _RoleName = value; RoleNameHasVal = true; }
    }
    public bool RoleNameSpecified
    {
      // A name set to null yields false even though its flag is up; an empty name yields true.
      get { return RoleName != default(global::System.String) && RoleNameHasVal; }
    }

    /// <summary>
    /// Level and the other ints treat 0 as a real value; LevelSpecified, not Level == 0, tells
    /// whether Level was set.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; LevelHasVal = true; }
    }
    public bool LevelSpecified
    {
      get { var x = this.Level; return LevelHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public int MenPai
    {
      get { return _MenPai; }
      set { _MenPai = value; MenPaiHasVal = true; }
    }
    public bool MenPaiSpecified
    {
      get { var x = this.MenPai; return MenPaiHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public int VipLevel
    {
      get { return _VipLevel; }
      set { _VipLevel = value; VipLevelHasVal = true; }
    }
    public bool VipLevelSpecified
    {
      get { var x = this.VipLevel; return VipLevelHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
    public int Sex
    {
      get { return _Sex; }
      set { _Sex = value; SexHasVal = true; }
    }
    public bool SexSpecified
    {
      get { var x = this.Sex; return SexHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true)]
    public long CurExp
    {
      get { return _CurExp; }
      set { _CurExp = value; CurExpHasVal = true; }
    }
    public bool CurExpSpecified
    {
      get { var x = this.CurExp; return CurExpHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true)]
    public int RealmLevel
    {
      get { return _RealmLevel; }
      set { _RealmLevel = value; RealmLevelHasVal = true; }
    }
    public bool RealmLevelSpecified
    {
      get { var x = this.RealmLevel; return RealmLevelHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true)]
    public long CombatValue
    {
      get { return _CombatValue; }
      set { _CombatValue = value; CombatValueHasVal = true; }
    }
    public bool CombatValueSpecified
    {
      get { var x = this.CombatValue; return CombatValueHasVal; }
    }

    /// <summary>
    /// ShenYuLevel takes field 10, the last of the ten. Field numbers in a contract must stay
    /// unique, so a field added here needs a number not used above.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true)]
    public int ShenYuLevel
    {
      get { return _ShenYuLevel; }
      set { _ShenYuLevel = value; ShenYuLevelHasVal = true; }
    }
    public bool ShenYuLevelSpecified
    {
      get { var x = this.ShenYuLevel; return ShenYuLevelHasVal; }
    }
  }
}
