using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROJuBaoPenData
  {
    private bool PoolHasVal;
    public long _Pool;
    private bool DrawCountHasVal;
    public int _DrawCount;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public long Pool
    {
      get { return _Pool; }
      set { _Pool = value; PoolHasVal = true; }
    }
    public bool PoolSpecified
    {
      get { var x = this.Pool; return PoolHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int DrawCount
    {
      get { return _DrawCount; }
      set { _DrawCount = value; DrawCountHasVal = true; }
    }
    public bool DrawCountSpecified
    {
      get { var x = this.DrawCount; return DrawCountHasVal; }
    }
  }
}
