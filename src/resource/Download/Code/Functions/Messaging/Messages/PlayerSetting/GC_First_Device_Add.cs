/*
 * Carries four optional string members of message number 1816, numbered 1 to 4: country,
 * country_code, province and city. Each has a setter that raises a flag and a Specified property
 * that also requires a non-null string.
 */
using System;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)1816)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_First_Device_Add
  {
    private bool countryHasVal;
    /// <summary>
    /// The fields start null with every flag false, so a new instance reports all four members as
    /// unspecified.
    /// </summary>
    public string _country;
    private bool country_codeHasVal;
    public string _country_code;
    private bool provinceHasVal;
    public string _province;
    private bool cityHasVal;
    public string _city;


    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false)]
    public string country
    {
      get { return _country; }
      set { _country = value; countryHasVal = true; }
    }
    public bool countrySpecified
    {
      // Assigning null through country raises the flag, but this still returns false. Any non-null
      // string set through the property returns true; writing _country directly does not count.
      get { return country != default(global::System.String) && countryHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public string country_code
    {
      get { return _country_code; }
      set { _country_code = value; country_codeHasVal = true; }
    }
    public bool country_codeSpecified
    {
      get { return country_code != default(global::System.String) && country_codeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
    public string province
    {
      get { return _province; }
      set { _province = value; provinceHasVal = true; }
    }
    public bool provinceSpecified
    {
      get { return province != default(global::System.String) && provinceHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false)]
    public string city
    {
      get { return _city; }
      set { _city = value; cityHasVal = true; }
    }
    public bool citySpecified
    {
      get { return city != default(global::System.String) && cityHasVal; }
    }
  }
}
