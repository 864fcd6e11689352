/*
 * Carries an int RedPackageIndex and an int State, each with a flag raised by its setter and
 * reported by its XxxSpecified getter.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROTianCiHongFuData
  {
    private bool RedPackageIndexHasVal;
    public int _RedPackageIndex;
    private bool StateHasVal;
    public int _State;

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

    /// <summary>
    /// State uses protobuf tag 3, not 2, because the tag, not the order in the class, identifies
    /// the field on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int State
    {
      get { return _State; }
      set { _State = value; StateHasVal = true; }
    }
    public bool StateSpecified
    {
      get { var x = this.State; return StateHasVal; }
    }
  }
}
