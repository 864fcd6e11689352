/*
 * Models a list of soul power entries: WELTATROSoulPowerData holds a repeated SoulPowerDataUnit
 * under tag 1. Each unit carries an int Id, Level and Step under tags 1 to 3, with setter-raised
 * flags read by its XxxSpecified getters.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROSoulPowerData
  {
    /// <summary>
    /// The list starts empty, and nothing here stops two units from having the same Id.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.SoulPowerDataUnit")]
    public List<SoulPowerDataUnit> PowerDataUnit = new List<SoulPowerDataUnit>();
  }

  [global::ProtoBuf.ProtoContract()]
  public class SoulPowerDataUnit
  {
    /// <summary>
    /// Tag numbers restart at 1 here because each contract numbers its own members.
    /// </summary>
    private bool IdHasVal;
    public int _Id;
    private bool LevelHasVal;
    public int _Level;
    private bool StepHasVal;
    public int _Step;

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
    public int Level
    {
      get { return _Level; }
      set { _Level = value; LevelHasVal = true; }
    }
    public bool LevelSpecified
    {
      get { var x = this.Level; return LevelHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int Step
    {
      get { return _Step; }
      set { _Step = value; StepHasVal = true; }
    }
    public bool StepSpecified
    {
      get { var x = this.Step; return StepHasVal; }
    }
  }
}
