/*
 * Nests three protobuf contracts. The top level holds two ints, MaiDian and Action, plus a
 * WELTATROMaiDianData. That data holds a repeated int field ActiveSuit and a list of
 * WELTATROMaiDianSuit. Each suit holds an Id, a Level and its own list of WELTATROMaiDianPart, and
 * each part holds an Id and a Level. Every scalar has a flag raised by its setter, and every list
 * starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2015)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_MaiDianSuit_Ret
  {
    private bool MaiDianHasVal;
    public int _MaiDian;
    private bool ActionHasVal;
    public int _Action;
    private bool DataHasVal;
    /// <summary>
    /// Data is a reference that stays null until set, and DataSpecified then also needs it to be
    /// non-null.
    /// </summary>
    public WELTATROMaiDianData _Data;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int MaiDian
    {
      get { return _MaiDian; }
      set { _MaiDian = value; MaiDianHasVal = true; }
    }
    public bool MaiDianSpecified
    {
      get { var x = this.MaiDian; return MaiDianHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int Action
    {
      get { return _Action; }
      set { _Action = value; ActionHasVal = true; }
    }
    public bool ActionSpecified
    {
      get { var x = this.Action; return ActionHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public WELTATROMaiDianData Data
    {
      get { return _Data; }
      set { _Data = value; DataHasVal = true; }
    }
    public bool DataSpecified
    {
      // The default of a class type is null, so this reads false both before any set and after
      // Data is set to null.
      get { return Data != default(global::Shark.WELTATROMaiDianData) && DataHasVal; }
    }
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROMaiDianData
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, TypeName = "Shark.int")]
    public List<int> ActiveSuit = new List<int>();
    /// <summary>
    /// Each element is read as a nested WELTATROMaiDianSuit message under field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.WELTATROMaiDianSuit")]
    public List<WELTATROMaiDianSuit> Suits = new List<WELTATROMaiDianSuit>();
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROMaiDianSuit
  {
    private bool IdHasVal;
    public int _Id;
    private bool LevelHasVal;
    public int _Level;
    /// <summary>
    /// Parts is field 3 of a suit, after Id (1) and Level (2), which are declared below as
    /// properties.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.WELTATROMaiDianPart")]
    public List<WELTATROMaiDianPart> Parts = new List<WELTATROMaiDianPart>();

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
  }

  [global::ProtoBuf.ProtoContract()]
  public class WELTATROMaiDianPart
  {
    private bool IdHasVal;
    public int _Id;
    private bool LevelHasVal;
    public int _Level;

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
  }
}
