/*
 * Pairs a required int HuntTimes (tag 1) with a repeated int list FetterId (tag 2).
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATRODreamlandFetterData
  {
    private bool HuntTimesHasVal;
    public int _HuntTimes;
    /// <summary>
    /// The list is created empty with the object, so it is not null unless replaced.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.int")]
    public List<int> FetterId = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int HuntTimes
    {
      get { return _HuntTimes; }
      set { _HuntTimes = value; HuntTimesHasVal = true; }
    }
    public bool HuntTimesSpecified
    {
      get { var x = this.HuntTimes; return HuntTimesHasVal; }
    }
  }
}
