/*
 * protobuf-net contract under MessageAttribute number 2126 carrying a required int serverid (field
 * 1) and two required floats, posX (field 2) and posZ (field 3). Unlike GC_ENTER_SCENE it has no
 * posY member. Each setter records the assignment in a private flag.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2126)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_CREATE_PLAYER
  {
    private bool serveridHasVal;
    public int _serverid;
    private bool posXHasVal;
    public float _posX;
    private bool posZHasVal;
    public float _posZ;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int serverid
    {
      get { return _serverid; }
      set { _serverid = value; serveridHasVal = true; }
    }
    /// <summary>
    /// On a new instance serverid reads 0 and this stays false until the setter runs.
    /// </summary>
    public bool serveridSpecified
    {
      get { var x = this.serverid; return serveridHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public float posX
    {
      get { return _posX; }
      set { _posX = value; posXHasVal = true; }
    }
    public bool posXSpecified
    {
      get { var x = this.posX; return posXHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public float posZ
    {
      get { return _posZ; }
      set { _posZ = value; posZHasVal = true; }
    }
    public bool posZSpecified
    {
      get { var x = this.posZ; return posZHasVal; }
    }
  }
}
