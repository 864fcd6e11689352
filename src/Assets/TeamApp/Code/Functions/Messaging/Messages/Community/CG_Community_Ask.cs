/*
 * Carries two int fields, Id and Type, as protobuf-net members 1 and 2 of message number 1810.
 * Each setter also records that its field has been given a value.
 */
using System;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1810)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_Community_Ask
  {
    private bool IdHasVal;
    public int _Id;
    private bool TypeHasVal;
    public int _Type;


    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; IdHasVal = true; }
    }
    public bool IdSpecified
    {
      // The read of Id is thrown away, so the result is only the flag. Setting Id to 0 still
      // reports true, while writing _Id directly leaves it false.
      get { var x = this.Id; return IdHasVal; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; TypeHasVal = true; }
    }
    public bool TypeSpecified
    {
      get { var x = this.Type; return TypeHasVal; }
    }
  }
}
