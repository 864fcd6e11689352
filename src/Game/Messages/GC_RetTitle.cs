/*
 * Message tagged 2061 with a repeated int TitleId list in field 1 and a required int CurTitleId in
 * field 2. Nothing here checks that CurTitleId appears in the list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2061)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_RetTitle
  {
    private bool CurTitleIdHasVal;
    public int _CurTitleId;
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.int")]
    public List<int> TitleId = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int CurTitleId
    {
      get { return _CurTitleId; }
      set { _CurTitleId = value; CurTitleIdHasVal = true; }
    }
    public bool CurTitleIdSpecified
    {
      get { var x = this.CurTitleId; return CurTitleIdHasVal; }
    }
  }
}
