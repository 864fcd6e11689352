/*
 * Bundles seven nested message objects, basedata through friend, as protobuf members 1 to 7 of
 * message number 1825. Every member follows one pattern: a public backing field, a private flag
 * raised by the property setter, and a Specified property that protobuf-net can read to decide
 * whether to write that member. A new instance holds null in all seven fields, with every flag
 * false.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1825)]
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROFullUserData
  {
    private bool basedataHasVal;
    /// <summary>
    /// Writing an underscore field directly bypasses the setter and leaves the flag false. That
    /// member then reads as unspecified until it is set through its property.
    /// </summary>
    public WELTATROBaseData _basedata;
    private bool bytesdataHasVal;
    public WELTATROBytesData _bytesdata;
    private bool missionHasVal;
    public WELTATROMission _mission;
    private bool bagHasVal;
    public WELTATROComItemBag _bag;
    private bool binarydataHasVal;
    public WELTATROUserBinaryData _binarydata;
    private bool auctionHasVal;
    public WELTATROAuction _auction;
    private bool friendHasVal;
    public WELTATROFriend _friend;

    /// <summary>
    /// The member numbers 1 to 7 identify each field on the wire. If one is renumbered, data
    /// written with the old number is no longer read into this field.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public WELTATROBaseData basedata
    {
      get { return _basedata; }
      set { _basedata = value; basedataHasVal = true; }
    }
    public bool basedataSpecified
    {
      // Requires both a non-null object and the flag. A member never set and one assigned null
      // both report false; any non-null object set through basedata reports true.
      get { return basedata != default(global::Shark.WELTATROBaseData) && basedataHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public WELTATROBytesData bytesdata
    {
      get { return _bytesdata; }
      set { _bytesdata = value; bytesdataHasVal = true; }
    }
    public bool bytesdataSpecified
    {
      get { return bytesdata != default(global::Shark.WELTATROBytesData) && bytesdataHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public WELTATROMission mission
    {
      get { return _mission; }
      set { _mission = value; missionHasVal = true; }
    }
    public bool missionSpecified
    {
      get { return mission != default(global::Shark.WELTATROMission) && missionHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public WELTATROComItemBag bag
    {
      get { return _bag; }
      set { _bag = value; bagHasVal = true; }
    }
    public bool bagSpecified
    {
      get { return bag != default(global::Shark.WELTATROComItemBag) && bagHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public WELTATROUserBinaryData binarydata
    {
      get { return _binarydata; }
      set { _binarydata = value; binarydataHasVal = true; }
    }
    public bool binarydataSpecified
    {
      get { return binarydata != default(global::Shark.WELTATROUserBinaryData) && binarydataHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
    public WELTATROAuction auction
    {
      get { return _auction; }
      set { _auction = value; auctionHasVal = true; }
    }
    public bool auctionSpecified
    {
      get { return auction != default(global::Shark.WELTATROAuction) && auctionHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true)]
    public WELTATROFriend friend
    {
      get { return _friend; }
      set { _friend = value; friendHasVal = true; }
    }
    public bool friendSpecified
    {
      // The same rule applies to friend. The getter result is compared against null, so a friend
      // set to null is skipped even though friendHasVal stays true.
      get { return friend != default(global::Shark.WELTATROFriend) && friendHasVal; }
    }
  }
}
