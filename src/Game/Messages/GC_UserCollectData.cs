/*
 * Nests three contract types. The message holds one WELTATROUserCollectData as field 1, which
 * holds a WELTATROEquipCollectUnit list as field 1, each unit holding one int JieLevel as field 1.
 * Field numbers are scoped to their own type, so the repeated 1 does not clash.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2014)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_UserCollectData
  {
    private bool CollectDataHasVal;
    public WELTATROUserCollectData _CollectData;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public WELTATROUserCollectData CollectData
    {
      get { return _CollectData; }
      set { _CollectData = value; CollectDataHasVal = true; }
    }
    public bool CollectDataSpecified
    {
      // True only when CollectData is non-null and was assigned through the setter. The list
      // inside it is not checked, so an empty collection still counts.
      get { return CollectData != default(global::Shark.WELTATROUserCollectData) && CollectDataHasVal; }
    }
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROUserCollectData
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.WELTATROEquipCollectUnit")]
    public List<WELTATROEquipCollectUnit> EquipCollectData = new List<WELTATROEquipCollectUnit>();
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROEquipCollectUnit
  {
    private bool JieLevelHasVal;
    public int _JieLevel;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int JieLevel
    {
      get { return _JieLevel; }
      set { _JieLevel = value; JieLevelHasVal = true; }
    }
    public bool JieLevelSpecified
    {
      get { var x = this.JieLevel; return JieLevelHasVal; }
    }
  }
}
