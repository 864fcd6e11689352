/*
 * Declares two protobuf-net contracts that share a layout: an item with a long Guid and an int Id
 * under tags 1 and 2, and a diamond unit that adds a bool Bind as tag 3. Every property setter
 * raises its own private flag, which the matching XxxSpecified getter returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROOldGodItemUnit
  {
    /// <summary>
    /// These flags belong to each object alone, and a unit read from the wire has them raised only
    /// for the members whose setters were called.
    /// </summary>
    private bool GuidHasVal;
    public long _Guid;
    private bool IdHasVal;
    public int _Id;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; GuidHasVal = true; }
    }
    public bool GuidSpecified
    {
      get { var x = this.Guid; return GuidHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; IdHasVal = true; }
    }
    public bool IdSpecified
    {
      get { var x = this.Id; return IdHasVal; }
    }
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROOldGodDiamondUnit
  {
    private bool GuidHasVal;
    public long _Guid;
    private bool IdHasVal;
    public int _Id;
    private bool BindHasVal;
    public bool _Bind;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; GuidHasVal = true; }
    }
    public bool GuidSpecified
    {
      get { var x = this.Guid; return GuidHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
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
    /// Setting Bind to false still marks BindSpecified true.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public bool Bind
    {
      get { return _Bind; }
      set { _Bind = value; BindHasVal = true; }
    }
    public bool BindSpecified
    {
      get { var x = this.Bind; return BindHasVal; }
    }
  }
}
