/*
 * protobuf-net contract under MessageAttribute number 2045 carrying SearchLevel as field 1 and
 * SearchType as field 2, both required ints. Each Specified property returns a private flag that
 * only the property setter sets.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2045)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_SearchAncientSeal
  {
    private bool SearchLevelHasVal;
    public int _SearchLevel;
    private bool SearchTypeHasVal;
    public int _SearchType;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int SearchLevel
    {
      get { return _SearchLevel; }
      set { _SearchLevel = value; SearchLevelHasVal = true; }
    }
    public bool SearchLevelSpecified
    {
      get { var x = this.SearchLevel; return SearchLevelHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int SearchType
    {
      get { return _SearchType; }
      set { _SearchType = value; SearchTypeHasVal = true; }
    }
    /// <summary>
    /// Reports whether SearchType was ever assigned through the property, not whether its value is
    /// nonzero.
    /// </summary>
    public bool SearchTypeSpecified
    {
      get { var x = this.SearchType; return SearchTypeHasVal; }
    }
  }
}
