/*
 * protobuf-net contract under MessageAttribute number 2092 with a required int Action (field 1),
 * an optional int FreeCount (field 2), an int list EggState (field 3) and a WELTATROJuBaoRecord
 * list Records (field 4). The scalars have per-member assignment flags; the lists have none and
 * start empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2092)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ActivityZaDan_Ret
  {
    private bool ActionHasVal;
    public int _Action;
    private bool FreeCountHasVal;
    public int _FreeCount;
    /// <summary>
    /// Repeated field, created empty, so callers can iterate it without a null check unless it is
    /// reassigned.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.int")]
    public List<int> EggState = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.WELTATROJuBaoRecord")]
    public List<WELTATROJuBaoRecord> Records = new List<WELTATROJuBaoRecord>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Action
    {
      get { return _Action; }
      set { _Action = value; ActionHasVal = true; }
    }
    public bool ActionSpecified
    {
      get { var x = this.Action; return ActionHasVal; }
    }

    /// <summary>
    /// Optional member. FreeCountSpecified stays false until FreeCount is assigned, so a reader can
    /// tell an unset count from a count of 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public int FreeCount
    {
      get { return _FreeCount; }
      set { _FreeCount = value; FreeCountHasVal = true; }
    }
    public bool FreeCountSpecified
    {
      get { var x = this.FreeCount; return FreeCountHasVal; }
    }
  }
}
