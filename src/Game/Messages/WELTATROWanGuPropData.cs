/*
 * Carries int nLevel, int nExp and bool IsSeniorOpened under tags 1 to 3, plus a repeated int list
 * vLevelRewardId under tag 4. Each scalar has a setter-raised flag read by its XxxSpecified
 * getter.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
  [global::ProtoBuf.ProtoContract()]
  public class WELTATROWanGuPropData
  {
    private bool nLevelHasVal;
    public int _nLevel;
    private bool nExpHasVal;
    public int _nExp;
    private bool IsSeniorOpenedHasVal;
    public bool _IsSeniorOpened;
    /// <summary>
    /// The list has no set-flag: it is created empty, and nothing here removes duplicate ids.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, TypeName = "Shark.int")]
    public List<int> vLevelRewardId = new List<int>();

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; nLevelHasVal = true; }
    }
    public bool nLevelSpecified
    {
      get { var x = this.nLevel; return nLevelHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int nExp
    {
      get { return _nExp; }
      set { _nExp = value; nExpHasVal = true; }
    }
    public bool nExpSpecified
    {
      get { var x = this.nExp; return nExpHasVal; }
    }

    /// <summary>
    /// Setting IsSeniorOpened to false still marks it as given.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public bool IsSeniorOpened
    {
      get { return _IsSeniorOpened; }
      set { _IsSeniorOpened = value; IsSeniorOpenedHasVal = true; }
    }
    public bool IsSeniorOpenedSpecified
    {
      get { var x = this.IsSeniorOpened; return IsSeniorOpenedHasVal; }
    }
  }
}
