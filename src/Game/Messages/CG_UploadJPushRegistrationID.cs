/*
 * protobuf-net contract under MessageAttribute number 2005 with one optional string,
 * RegistrationID, as field 1.
 */
using System;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2005)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_UploadJPushRegistrationID
  {
    private bool RegistrationIDHasVal;
    public string _RegistrationID;


    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false)]
    public string RegistrationID
    {
      get { return _RegistrationID; }
      set { _RegistrationID = value; RegistrationIDHasVal = true; }
    }
    /// <summary>
    /// Needs both a non-null value and a setter call, so assigning null still reports false.
    /// </summary>
    public bool RegistrationIDSpecified
    {
      get { return RegistrationID != default(global::System.String) && RegistrationIDHasVal; }
    }
  }
}
