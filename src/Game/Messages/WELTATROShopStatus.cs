/*
 * Carries an int Id and an int Sold under protobuf tags 1 and 2, and each setter also records that
 * its value was given.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROShopStatus
  {
    /// <summary>
    /// Writing _Id or _Sold directly bypasses these flags, leaving the Specified getters false.
    /// </summary>
    private bool IdHasVal;
    public int _Id;
    private bool SoldHasVal;
    public int _Sold;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; IdHasVal = true; }
    }
    public bool IdSpecified
    {
      get { var x = this.Id; return IdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Sold
    {
      get { return _Sold; }
      set { _Sold = value; SoldHasVal = true; }
    }
    public bool SoldSpecified
    {
      get { var x = this.Sold; return SoldHasVal; }
    }
  }
}
