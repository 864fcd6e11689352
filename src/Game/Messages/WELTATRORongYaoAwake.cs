/*
 * Carries an int BaseID and an int Star under protobuf tags 1 and 2. Each setter raises a private
 * flag that BaseIDSpecified or StarSpecified returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATRORongYaoAwake
  {
    private bool BaseIDHasVal;
    public int _BaseID;
    private bool StarHasVal;
    public int _Star;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int BaseID
    {
      get { return _BaseID; }
      set { _BaseID = value; BaseIDHasVal = true; }
    }
    public bool BaseIDSpecified
    {
      get { var x = this.BaseID; return BaseIDHasVal; }
    }

    /// <summary>
    /// Star is stored as given, with no range check.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Star
    {
      get { return _Star; }
      set { _Star = value; StarHasVal = true; }
    }
    public bool StarSpecified
    {
      get { var x = this.Star; return StarHasVal; }
    }
  }
}
