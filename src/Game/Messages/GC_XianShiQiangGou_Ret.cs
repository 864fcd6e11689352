/*
 * Sends an int Index as required field 1 and two int lists as fields 2 and 3. Both lists start
 * empty, and nothing here checks that they hold the same number of entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2130)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_XianShiQiangGou_Ret
  {
    private bool IndexHasVal;
    public int _Index;
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.int")]
    public List<int> ItemIdList = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.int")]
    public List<int> ItemNumList = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Index
    {
      get { return _Index; }
      set { _Index = value; IndexHasVal = true; }
    }
    public bool IndexSpecified
    {
      get { var x = this.Index; return IndexHasVal; }
    }
  }
}
