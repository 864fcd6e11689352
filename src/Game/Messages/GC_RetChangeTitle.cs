/*
 * Message tagged 2063 carrying one required int, TitleId. TitleIdSpecified is false until the
 * setter runs, even though TitleId already reads 0.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2063)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_RetChangeTitle
  {
    private bool TitleIdHasVal;
    public int _TitleId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int TitleId
    {
      get { return _TitleId; }
      set { _TitleId = value; TitleIdHasVal = true; }
    }
    public bool TitleIdSpecified
    {
      get { var x = this.TitleId; return TitleIdHasVal; }
    }
  }
}
