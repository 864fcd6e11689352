/*
 * Describes message number 1815: an int Type and an int Result as members 1 and 2, plus two
 * repeated int lists, ItemId and ItemCount, as members 3 and 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1815)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_RongYaoLottery_Ret
  {
    private bool TypeHasVal;
    public int _Type;
    private bool ResultHasVal;
    public int _Result;
    /// <summary>
    /// Repeated members have no HasVal flag. They start empty, and an empty list writes nothing for
    /// its member.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.int")]
    public List<int> ItemId = new List<int>();

    /// <summary>
    /// ItemCount is a separate list, and nothing here keeps its length equal to that of ItemId.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.int")]
    public List<int> ItemCount = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; TypeHasVal = true; }
    }
    public bool TypeSpecified
    {
      get { var x = this.Type; return TypeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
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
