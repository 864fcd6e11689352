/*
 * Describes message number 1817: an int Enabled as member 1, a repeated list of SiXiangEquipList
 * entries as member 2, and a single SiXiangEquipList in RidingEquip as member 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1817)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SiXiangEquipInfo_Res
  {
    private bool EnabledHasVal;
    public int _Enabled;
    private bool RidingEquipHasVal;
    public SiXiangEquipList _RidingEquip;
    /// <summary>
    /// Starts as an empty list, so code can add to it or iterate it on a new object without a null
    /// check.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.SiXiangEquipList")]
    public List<SiXiangEquipList> EquipList = new List<SiXiangEquipList>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Enabled
    {
      get { return _Enabled; }
      set { _Enabled = value; EnabledHasVal = true; }
    }
    public bool EnabledSpecified
    {
      get { var x = this.Enabled; return EnabledHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public SiXiangEquipList RidingEquip
    {
      get { return _RidingEquip; }
      set { _RidingEquip = value; RidingEquipHasVal = true; }
    }
    public bool RidingEquipSpecified
    {
      // Unlike the int member, this needs both a non-null value and the flag. Assigning null
      // raises the flag but still reports false.
      get { return RidingEquip != default(global::Shark.SiXiangEquipList) && RidingEquipHasVal; }
    }
  }
}
