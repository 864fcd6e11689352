/*
 * Client message carrying one required RedPackageTimeIndex at field 1. Its setter raises a flag,
 * so RedPackageTimeIndexSpecified reads true once a value is assigned, even 0.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2065)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_AddRedPackage
  {
    private bool RedPackageTimeIndexHasVal;
    public int _RedPackageTimeIndex;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int RedPackageTimeIndex
    {
      get { return _RedPackageTimeIndex; }
      set { _RedPackageTimeIndex = value; RedPackageTimeIndexHasVal = true; }
    }
    public bool RedPackageTimeIndexSpecified
    {
      get { var x = this.RedPackageTimeIndex; return RedPackageTimeIndexHasVal; }
    }
  }
}
