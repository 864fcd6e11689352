/*
 * Message tagged 2093 with a required int SelfRank and a required long SelfValue in fields 1 and
 * 2, plus repeated string RankName and long RankValue lists in fields 3 and 4.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2093)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_MergeRankActivity_Ret
  {
    private bool SelfRankHasVal;
    public int _SelfRank;
    private bool SelfValueHasVal;
    public long _SelfValue;
    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.string")]
    public List<string> RankName = new List<string>();

    /// <summary>
    /// Nothing here keeps RankValue the same length as RankName. Indexing both with one position
    /// assumes the sender kept them aligned.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.long")]
    public List<long> RankValue = new List<long>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int SelfRank
    {
      get { return _SelfRank; }
      set { _SelfRank = value; SelfRankHasVal = true; }
    }
    public bool SelfRankSpecified
    {
      get { var x = this.SelfRank; return SelfRankHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public long SelfValue
    {
      get { return _SelfValue; }
      set { _SelfValue = value; SelfValueHasVal = true; }
    }
    public bool SelfValueSpecified
    {
      get { var x = this.SelfValue; return SelfValueHasVal; }
    }
  }
}
