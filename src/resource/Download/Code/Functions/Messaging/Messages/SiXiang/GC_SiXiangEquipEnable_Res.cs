/*
 * Returns one int, Result, as required protobuf member 1 of message number 1820. ResultSpecified
 * reports the private flag that the setter raises.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1820)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SiXiangEquipEnable_Res
  {
    private bool ResultHasVal;
    public int _Result;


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
