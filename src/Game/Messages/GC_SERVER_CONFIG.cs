/*
 * Message tagged 2113 carrying nine required int fields numbered 1 to 9, all built the same way.
 * Each has a public backing field, a private flag, a setter that stores the value and raises the
 * flag, and a Specified property that returns the flag. The ProtoMember attributes sit on the
 * properties, so deserialization goes through the setters and marks each field that arrives.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2113)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_SERVER_CONFIG
  {
    /// <summary>
    /// Each flag starts false and no code here clears it, so once raised it stays true for the
    /// object's life.
    /// </summary>
    private bool ServerOpenDateHasVal;
    public int _ServerOpenDate;
    private bool TreasureHuntEndTimeHasVal;
    public int _TreasureHuntEndTime;
    private bool StarCraftEndTimeHasVal;
    public int _StarCraftEndTime;
    private bool ActivityPrayActivityIdHasVal;
    public int _ActivityPrayActivityId;
    private bool ActivityPrayWorldLevelHasVal;
    public int _ActivityPrayWorldLevel;
    private bool DZGDrawActivityIndexHasVal;
    public int _DZGDrawActivityIndex;
    private bool XianShiQiangGouEndTimeHasVal;
    public int _XianShiQiangGouEndTime;
    private bool NewIapGiftIdHasVal;
    public int _NewIapGiftId;
    private bool NewIapGiftEndTimeHasVal;
    public int _NewIapGiftEndTime;

    /// <summary>
    /// Field 1. Because IsRequired is set, protobuf-net writes it even when it holds 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int ServerOpenDate
    {
      get { return _ServerOpenDate; }
      set { _ServerOpenDate = value; ServerOpenDateHasVal = true; }
    }
    public bool ServerOpenDateSpecified
    {
      // Returns the flag alone. ServerOpenDate reads 0 both when unset and when set to 0, and only
      // this property tells the two apart.
      get { var x = this.ServerOpenDate; return ServerOpenDateHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int TreasureHuntEndTime
    {
      get { return _TreasureHuntEndTime; }
      set { _TreasureHuntEndTime = value; TreasureHuntEndTimeHasVal = true; }
    }
    public bool TreasureHuntEndTimeSpecified
    {
      get { var x = this.TreasureHuntEndTime; return TreasureHuntEndTimeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int StarCraftEndTime
    {
      get { return _StarCraftEndTime; }
      set { _StarCraftEndTime = value; StarCraftEndTimeHasVal = true; }
    }
    public bool StarCraftEndTimeSpecified
    {
      get { var x = this.StarCraftEndTime; return StarCraftEndTimeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public int ActivityPrayActivityId
    {
      get { return _ActivityPrayActivityId; }
      set { _ActivityPrayActivityId = value; ActivityPrayActivityIdHasVal = true; }
    }
    public bool ActivityPrayActivityIdSpecified
    {
      get { var x = this.ActivityPrayActivityId; return ActivityPrayActivityIdHasVal; }
    }

    /// <summary>
    /// Field 5 is set independently of field 4, so assigning one does not raise the other's flag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public int ActivityPrayWorldLevel
    {
      get { return _ActivityPrayWorldLevel; }
      set { _ActivityPrayWorldLevel = value; ActivityPrayWorldLevelHasVal = true; }
    }
    public bool ActivityPrayWorldLevelSpecified
    {
      get { var x = this.ActivityPrayWorldLevel; return ActivityPrayWorldLevelHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
    public int DZGDrawActivityIndex
    {
      get { return _DZGDrawActivityIndex; }
      set { _DZGDrawActivityIndex = value; DZGDrawActivityIndexHasVal = true; }
    }
    public bool DZGDrawActivityIndexSpecified
    {
      get { var x = this.DZGDrawActivityIndex; return DZGDrawActivityIndexHasVal; }
    }

    /// <summary>
    /// Fields named with EndTime are plain ints here, and this class neither converts nor validates
    /// them.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true)]
    public int XianShiQiangGouEndTime
    {
      get { return _XianShiQiangGouEndTime; }
      set { _XianShiQiangGouEndTime = value; XianShiQiangGouEndTimeHasVal = true; }
    }
    public bool XianShiQiangGouEndTimeSpecified
    {
      get { var x = this.XianShiQiangGouEndTime; return XianShiQiangGouEndTimeHasVal; }
    }

    /// <summary>
    /// NewIapGiftId and NewIapGiftEndTime are separate fields, and nothing here requires both to be
    /// set together.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true)]
    public int NewIapGiftId
    {
      get { return _NewIapGiftId; }
      set { _NewIapGiftId = value; NewIapGiftIdHasVal = true; }
    }
    public bool NewIapGiftIdSpecified
    {
      get { var x = this.NewIapGiftId; return NewIapGiftIdHasVal; }
    }

    /// <summary>
    /// Field 9 is the highest number used. A new member needs a number outside 1 to 9, or it would
    /// collide on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true)]
    public int NewIapGiftEndTime
    {
      get { return _NewIapGiftEndTime; }
      set { _NewIapGiftEndTime = value; NewIapGiftEndTimeHasVal = true; }
    }
    public bool NewIapGiftEndTimeSpecified
    {
      get { var x = this.NewIapGiftEndTime; return NewIapGiftEndTimeHasVal; }
    }
  }
}
