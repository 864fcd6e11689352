/*
 * protobuf-net contract under MessageAttribute number 2013 wrapping one WELTATROEquipCollectUnit,
 * CollectInfo, as required field 1.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2013)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_CollectActivate_Ret
  {
    private bool CollectInfoHasVal;
    public WELTATROEquipCollectUnit _CollectInfo;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public WELTATROEquipCollectUnit CollectInfo
    {
      get { return _CollectInfo; }
      set { _CollectInfo = value; CollectInfoHasVal = true; }
    }
    /// <summary>
    /// Both conditions must hold: a setter call and a value other than the type's default.
    /// </summary>
    public bool CollectInfoSpecified
    {
      get { return CollectInfo != default(global::Shark.WELTATROEquipCollectUnit) && CollectInfoHasVal; }
    }
  }
}
