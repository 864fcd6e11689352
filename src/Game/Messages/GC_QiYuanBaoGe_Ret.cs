/*
 * Message tagged 2091 with one optional long, QiYuanBaoGeFreeEndTime. Its Specified property
 * checks only the flag, so an assigned 0 still reads as specified while an unset value reads
 * false.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2091)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_QiYuanBaoGe_Ret
  {
    private bool QiYuanBaoGeFreeEndTimeHasVal;
    public long _QiYuanBaoGeFreeEndTime;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false)]
    public long QiYuanBaoGeFreeEndTime
    {
      get { return _QiYuanBaoGeFreeEndTime; }
      set { _QiYuanBaoGeFreeEndTime = value; QiYuanBaoGeFreeEndTimeHasVal = true; }
    }
    public bool QiYuanBaoGeFreeEndTimeSpecified
    {
      get { var x = this.QiYuanBaoGeFreeEndTime; return QiYuanBaoGeFreeEndTimeHasVal; }
    }
  }
}
