/*
 * Pairs a required int BaseId (tag 1) with a repeated int list ActiveSuitAttr (tag 2).
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROEquipFusionData
  {
    private bool BaseIdHasVal;
    public int _BaseId;
    /// <summary>
    /// Built empty at construction, this list has no set-flag, so an empty list writes no elements.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.int")]
    public List<int> ActiveSuitAttr = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int BaseId
    {
      get { return _BaseId; }
      set { _BaseId = value; BaseIdHasVal = true; }
    }
    public bool BaseIdSpecified
    {
      get { var x = this.BaseId; return BaseIdHasVal; }
    }
  }
}
