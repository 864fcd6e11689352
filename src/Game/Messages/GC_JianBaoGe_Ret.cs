/*
 * Message tagged 2100 with a required int Result in field 1 and two repeated int fields in 2 and
 * 3. Wire numbers come from the attributes, not from declaration order.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2100)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_JianBaoGe_Ret
  {
    private bool ResultHasVal;
    public int _Result;
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.int")]
    public List<int> ItemId = new List<int>();

    /// <summary>
    /// Nothing in this class ties ItemCount's length to ItemId's.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.int")]
    public List<int> ItemCount = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Result
    {
      get { return _Result; }
      set { _Result = value; ResultHasVal = true; }
    }
    public bool ResultSpecified
    {
      get { var x = this.Result; return ResultHasVal; }
    }
  }
}
