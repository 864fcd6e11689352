/*
 * One-field protobuf-net contract under MessageAttribute number 2009. LogId is required field 1,
 * and its setter records the assignment in a private flag.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2009)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_PrintBehaviorLog
  {
    private bool LogIdHasVal;
    public int _LogId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int LogId
    {
      get { return _LogId; }
      set { _LogId = value; LogIdHasVal = true; }
    }
    /// <summary>
    /// True once the setter has run, even with 0; writing the public _LogId field directly leaves
    /// it false.
    /// </summary>
    public bool LogIdSpecified
    {
      get { var x = this.LogId; return LogIdHasVal; }
    }
  }
}
