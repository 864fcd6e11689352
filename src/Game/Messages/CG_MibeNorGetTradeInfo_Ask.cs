/*
 * Client request carrying a required rmbId and an optional realPrice and currencyCode. The
 * optional fields count as specified only when set to a non-default value. A price of 0 or a null
 * code reads as unspecified even after assignment; for rmbId, the flag alone decides.
 */
using System;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2006)]
  [global::ProtoBuf.ProtoContract()]
  public class CG_MibeNorGetTradeInfo_Ask
  {
    private bool rmbIdHasVal;
    public int _rmbId;
    private bool realPriceHasVal;
    public float _realPrice;
    private bool currencyCodeHasVal;
    public string _currencyCode;


    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int rmbId
    {
      get { return _rmbId; }
      set { _rmbId = value; rmbIdHasVal = true; }
    }
    public bool rmbIdSpecified
    {
      get { var x = this.rmbId; return rmbIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public float realPrice
    {
      get { return _realPrice; }
      set { _realPrice = value; realPriceHasVal = true; }
    }
    public bool realPriceSpecified
    {
      // For example, realPrice = 0f leaves realPriceSpecified false, while 6.5f makes it true.
      get { return realPrice != default(float) && realPriceHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
    public string currencyCode
    {
      get { return _currencyCode; }
      set { _currencyCode = value; currencyCodeHasVal = true; }
    }
    public bool currencyCodeSpecified
    {
      get { return currencyCode != default(global::System.String) && currencyCodeHasVal; }
    }
  }
}
