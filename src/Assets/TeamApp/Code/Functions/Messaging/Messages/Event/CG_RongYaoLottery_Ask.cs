/*
 * Holds Type and RequestType as required int members 1 and 2 of message number 1814. Each is
 * tracked by a private flag that its setter turns on and nothing here turns off.
 */
using System;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1814)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_RongYaoLottery_Ask
  {
    private bool TypeHasVal;
    public int _Type;
    private bool RequestTypeHasVal;
    public int _RequestType;


    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; TypeHasVal = true; }
    }
    public bool TypeSpecified
    {
      // protobuf-net checks a public XSpecified property to decide whether to write member X. Here
      // that answer depends only on TypeHasVal.
      get { var x = this.Type; return TypeHasVal; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int RequestType
    {
      get { return _RequestType; }
      set { _RequestType = value; RequestTypeHasVal = true; }
    }
    public bool RequestTypeSpecified
    {
      get { var x = this.RequestType; return RequestTypeHasVal; }
    }
  }
}
