/*
 * Holds a required int RewardType as field 1 and four int lists as fields 2 to 5. All four lists
 * start empty, and none is checked against another's length.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2053)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_XingYuReward_Ret
  {
    private bool RewardTypeHasVal;
    public int _RewardType;
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.int")]
    public List<int> Items = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.int")]
    public List<int> ItemNums = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.int")]
    public List<int> CopyItems = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(5, TypeName = "Shark.int")]
    public List<int> CopyItemNums = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int RewardType
    {
      get { return _RewardType; }
      set { _RewardType = value; RewardTypeHasVal = true; }
    }
    /// <summary>
    /// Reports only whether RewardType was set through its setter, not what value it holds.
    /// </summary>
    public bool RewardTypeSpecified
    {
      get { var x = this.RewardType; return RewardTypeHasVal; }
    }
  }
}
