/*
 * Message tagged 2011 carrying one required bool, Result. ResultSpecified separates an assigned
 * false from one never set, since Result reads false in both cases.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2011)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_NewCompound_Ret
  {
    private bool ResultHasVal;
    public bool _Result;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public bool Result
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
