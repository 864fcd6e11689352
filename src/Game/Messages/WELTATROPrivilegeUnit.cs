/*
 * Carries an int Id and a bool Enabled under protobuf tags 1 and 2, each with a setter-raised flag
 * read by its XxxSpecified getter.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROPrivilegeUnit
  {
    private bool IdHasVal;
    public int _Id;
    private bool EnabledHasVal;
    public bool _Enabled;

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

    /// <summary>
    /// Setting Enabled to false still raises its flag, so false is kept apart from never set.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public bool Enabled
    {
      get { return _Enabled; }
      set { _Enabled = value; EnabledHasVal = true; }
    }
    public bool EnabledSpecified
    {
      get { var x = this.Enabled; return EnabledHasVal; }
    }
  }
}
