/*
 * Client request carrying one required id at field 1; idSpecified turns true once the id setter
 * runs.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2030)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_BuyTianYuGift_Ask
  {
    private bool idHasVal;
    public int _id;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int id
    {
      get { return _id; }
      set { _id = value; idHasVal = true; }
    }
    public bool idSpecified
    {
      get { var x = this.id; return idHasVal; }
    }
  }
}
