/*
 * Client message carrying a required RedPackageIndex at field 1, with a flag set by its setter so
 * RedPackageIndexSpecified reports whether an index was given.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2067)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_GetRedPackage
  {
    private bool RedPackageIndexHasVal;
    public int _RedPackageIndex;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int RedPackageIndex
    {
      get { return _RedPackageIndex; }
      set { _RedPackageIndex = value; RedPackageIndexHasVal = true; }
    }
    public bool RedPackageIndexSpecified
    {
      get { var x = this.RedPackageIndex; return RedPackageIndexHasVal; }
    }
  }
}
