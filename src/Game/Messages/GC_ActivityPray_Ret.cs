/*
 * protobuf-net contract under MessageAttribute number 2099 mixing scalars and repeated fields.
 * Action is required field 1, ItemId and ItemNum are int lists on fields 2 and 3, Score is
 * optional field 4, and Records is a WELTATROJuBaoRecord list on field 5. The field numbers fix
 * the wire layout, not the order in which members are declared.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2099)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_ActivityPray_Ret
  {
    private bool ActionHasVal;
    public int _Action;
    private bool ScoreHasVal;
    public int _Score;
    /// <summary>
    /// The lists are created at construction, so a list whose field is missing from the data is
    /// empty rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.int")]
    public List<int> ItemId = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.int")]
    public List<int> ItemNum = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(5, TypeName = "Shark.WELTATROJuBaoRecord")]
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
    /// Optional, but ScoreSpecified still only tracks the setter, so a Score explicitly set to 0
    /// reports true.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false)]
    public int Score
    {
      get { return _Score; }
      set { _Score = value; ScoreHasVal = true; }
    }
    public bool ScoreSpecified
    {
      get { var x = this.Score; return ScoreHasVal; }
    }

    /// <summary>
    /// Four values numbered 1 to 4. Action is a plain int, so comparing it with these names needs a
    /// cast.
    /// </summary>
    public enum EActivityPrayAction
    {
      Event_AactivityPrayInit = 1,
      Event_AactivityPrayOnce = 2,
      Event_AactivityPrayTenth = 3,
      Event_AactivityPrayShop = 4,
    }
  }
}
