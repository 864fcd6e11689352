/*
 * protobuf-net contract under MessageAttribute number 2068 with required ints Status (field 1) and
 * RedPackageIndex (field 2) and optional ints ItemId (field 3) and ItemNum (field 4). Each member
 * has its own assignment flag, set by the property setter and read by the matching Specified
 * property.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2068)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_GetRedPackage
  {
    private bool StatusHasVal;
    public int _Status;
    private bool RedPackageIndexHasVal;
    public int _RedPackageIndex;
    private bool ItemIdHasVal;
    public int _ItemId;
    private bool ItemNumHasVal;
    public int _ItemNum;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int Status
    {
      get { return _Status; }
      set { _Status = value; StatusHasVal = true; }
    }
    public bool StatusSpecified
    {
      get { var x = this.Status; return StatusHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int RedPackageIndex
    {
      get { return _RedPackageIndex; }
      set { _RedPackageIndex = value; RedPackageIndexHasVal = true; }
    }
    public bool RedPackageIndexSpecified
    {
      get { var x = this.RedPackageIndex; return RedPackageIndexHasVal; }
    }

    /// <summary>
    /// The optional fields 3 and 4 are tracked separately from fields 1 and 2. For example, Status
    /// = 1 and RedPackageIndex = 0 with nothing else makes StatusSpecified and
    /// RedPackageIndexSpecified true, while ItemIdSpecified and ItemNumSpecified stay false.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
    public int ItemId
    {
      get { return _ItemId; }
      set { _ItemId = value; ItemIdHasVal = true; }
    }
    public bool ItemIdSpecified
    {
      get { var x = this.ItemId; return ItemIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false)]
    public int ItemNum
    {
      get { return _ItemNum; }
      set { _ItemNum = value; ItemNumHasVal = true; }
    }
    public bool ItemNumSpecified
    {
      get { var x = this.ItemNum; return ItemNumHasVal; }
    }
  }
}
