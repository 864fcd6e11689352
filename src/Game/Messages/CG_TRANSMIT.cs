/*
 * protobuf-net contract under MessageAttribute number 2002 with transmitId as required int field
 * 1; transmitIdSpecified stays false until the property is assigned.
 */
using System;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2002)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_TRANSMIT
  {
    private bool transmitIdHasVal;
    public int _transmitId;


    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int transmitId
    {
      get { return _transmitId; }
      set { _transmitId = value; transmitIdHasVal = true; }
    }
    public bool transmitIdSpecified
    {
      get { var x = this.transmitId; return transmitIdHasVal; }
    }
  }
}
