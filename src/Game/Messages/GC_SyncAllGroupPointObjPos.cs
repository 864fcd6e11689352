/*
 * Message tagged 2036 with required ints GroupPointId and Count in fields 1 and 2, and three
 * repeated lists in fields 3 to 5. These are ObjIdList of ints and ObjXPosList and ObjZPosList of
 * floats.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2036)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SyncAllGroupPointObjPos
  {
    private bool GroupPointIdHasVal;
    public int _GroupPointId;
    private bool CountHasVal;
    public int _Count;
    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.int")]
    public List<int> ObjIdList = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.float")]
    public List<float> ObjXPosList = new List<float>();
    [global::ProtoBuf.ProtoMemberAttribute(5, TypeName = "Shark.float")]
    public List<float> ObjZPosList = new List<float>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int GroupPointId
    {
      get { return _GroupPointId; }
      set { _GroupPointId = value; GroupPointIdHasVal = true; }
    }
    public bool GroupPointIdSpecified
    {
      get { var x = this.GroupPointId; return GroupPointIdHasVal; }
    }

    /// <summary>
    /// Count is a separate int, and nothing here checks it against the lengths of the three lists.
    /// For example, Count 3 with two ids still passes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Count
    {
      get { return _Count; }
      set { _Count = value; CountHasVal = true; }
    }
    public bool CountSpecified
    {
      get { var x = this.Count; return CountHasVal; }
    }
  }
}
