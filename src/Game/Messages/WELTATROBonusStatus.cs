/*
 * Carries four ints, Id, Progress, Target and Status, under protobuf tags 1 to 4. Each property
 * setter also raises a private flag that the matching XxxSpecified getter returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROBonusStatus
  {
    /// <summary>
    /// The flags change only through the property setters: writing a public _Xxx field directly
    /// leaves its flag false, and no code here clears a flag once raised.
    /// </summary>
    private bool IdHasVal;
    public int _Id;
    private bool ProgressHasVal;
    public int _Progress;
    private bool TargetHasVal;
    public int _Target;
    private bool StatusHasVal;
    public int _Status;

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

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Progress
    {
      get { return _Progress; }
      set { _Progress = value; ProgressHasVal = true; }
    }
    public bool ProgressSpecified
    {
      get { var x = this.Progress; return ProgressHasVal; }
    }

    /// <summary>
    /// Target is stored as given, and nothing here ties it to Progress.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int Target
    {
      get { return _Target; }
      set { _Target = value; TargetHasVal = true; }
    }
    public bool TargetSpecified
    {
      get { var x = this.Target; return TargetHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public int Status
    {
      get { return _Status; }
      set { _Status = value; StatusHasVal = true; }
    }
    public bool StatusSpecified
    {
      get { var x = this.Status; return StatusHasVal; }
    }
  }
}
