/*
 * Single-int protobuf-net contract under MessageAttribute number 2004 whose lowercase state
 * property is required field 1; stateSpecified reports whether that setter has run.
 */
using System;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2004)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_SetPanGuFuStateEffect
  {
    private bool stateHasVal;
    public int _state;


    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int state
    {
      get { return _state; }
      set { _state = value; stateHasVal = true; }
    }
    public bool stateSpecified
    {
      get { var x = this.state; return stateHasVal; }
    }
  }
}
