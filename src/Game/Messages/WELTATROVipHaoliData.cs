/*
 * Holds the current stage as an int under tag 1 and a list of WELTATROVipHaoliStage entries under
 * tag 2, and each stage in turn holds its task units.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROVipHaoliData
  {
    private bool CurrentStageHasVal;
    public int _CurrentStage;
    /// <summary>
    /// CurrentStage is not checked against this list's length.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.WELTATROVipHaoliStage")]
    public List<WELTATROVipHaoliStage> Data = new List<WELTATROVipHaoliStage>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int CurrentStage
    {
      get { return _CurrentStage; }
      set { _CurrentStage = value; CurrentStageHasVal = true; }
    }
    public bool CurrentStageSpecified
    {
      get { var x = this.CurrentStage; return CurrentStageHasVal; }
    }
  }
}
