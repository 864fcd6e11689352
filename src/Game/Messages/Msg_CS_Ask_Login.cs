/*
 * Builds a protobuf-net contract of 36 fields, numbered 1 to 36 without gaps: 29 strings marked
 * IsRequired = false and seven ints or bools marked IsRequired = true. Every field sits in a
 * public underscore field with a private HasVal flag that only its property setter raises. The
 * XSpecified properties report presence, and for strings they also demand a non-null value, so
 * assigning null counts as absent. Filling the message through the properties, never the
 * underscore fields, keeps each value and its flag in step.
 */
using System;
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2007)]
  [global::ProtoBuf.ProtoContract()]
  public class Msg_CS_Ask_Login
  {
    /// <summary>
    /// Declarations come in pairs, flag then value, in the same order as the field numbers. Adding
    /// a member means adding both, plus a property and its Specified twin.
    /// </summary>
    private bool strAccountHasVal;
    public string _strAccount;
    private bool channelIdHasVal;
    public int _channelId;
    private bool strSignHasVal;
    public string _strSign;
    private bool sessionIdHasVal;
    public string _sessionId;
    private bool tokenHasVal;
    public string _token;
    private bool verifyUrlHasVal;
    public string _verifyUrl;
    private bool channelDataHasVal;
    public string _channelData;
    private bool strGameIdHasVal;
    public string _strGameId;
    private bool strGameKeyHasVal;
    public string _strGameKey;
    private bool pfHasVal;
    public string _pf;
    private bool pfKeyHasVal;
    public string _pfKey;
    private bool accessTokenHasVal;
    public string _accessToken;
    private bool isYSDKHasVal;
    public bool _isYSDK;
    private bool ysdkLoginTypeHasVal;
    public int _ysdkLoginType;
    private bool IMEIHasVal;
    public string _IMEI;
    private bool DeviceSNHasVal;
    public string _DeviceSN;
    private bool IDFAHasVal;
    public string _IDFA;
    private bool sdkUserIdHasVal;
    public string _sdkUserId;
    private bool UmidHasVal;
    public string _Umid;
    private bool LanguageHasVal;
    public int _Language;
    private bool strPlatformHasVal;
    public string _strPlatform;
    private bool deviceIdHasVal;
    public string _deviceId;
    private bool deviceNameHasVal;
    public string _deviceName;
    private bool aosARMTypeHasVal;
    public int _aosARMType;
    private bool platformIdHasVal;
    public string _platformId;
    private bool platformNameHasVal;
    public string _platformName;
    private bool channelId2HasVal;
    public string _channelId2;
    private bool channelNameHasVal;
    public string _channelName;
    private bool provinceIdHasVal;
    public string _provinceId;
    private bool provinceNameHasVal;
    public string _provinceName;
    private bool cityIdHasVal;
    public string _cityId;
    private bool cityNameHasVal;
    public string _cityName;
    private bool UnderAgeHasVal;
    public int _UnderAge;
    private bool OAIDHasVal;
    public string _OAID;
    private bool zxpiHasVal;
    public string _zxpi;
    private bool ustpHasVal;
    public int _ustp;


    /// <summary>
    /// Field 1. strAccountSpecified, not the value alone, tells whether an account string was
    /// provided, and a null assignment reads as not provided.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false)]
    public string strAccount
    {
      get { return _strAccount; }
      // The setter accepts null and still raises strAccountHasVal, which is why
      // strAccountSpecified also tests for null.
      set { _strAccount = value; strAccountHasVal = true; }
    }
    public bool strAccountSpecified
    {
      get { return strAccount != default(global::System.String) && strAccountHasVal; }
    }

    /// <summary>
    /// Field 2 is an int. It counts as given after any set, including 0, since its Specified check
    /// ignores the value.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int channelId
    {
      get { return _channelId; }
      set { _channelId = value; channelIdHasVal = true; }
    }
    public bool channelIdSpecified
    {
      get { var x = this.channelId; return channelIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
    public string strSign
    {
      get { return _strSign; }
      set { _strSign = value; strSignHasVal = true; }
    }
    /// <summary>
    /// Both conditions must hold. A non-null strSign is not enough if it was placed in _strSign
    /// directly, and a raised flag is not enough if the value is null.
    /// </summary>
    public bool strSignSpecified
    {
      get { return strSign != default(global::System.String) && strSignHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false)]
    public string sessionId
    {
      get { return _sessionId; }
      set { _sessionId = value; sessionIdHasVal = true; }
    }
    public bool sessionIdSpecified
    {
      get { return sessionId != default(global::System.String) && sessionIdHasVal; }
    }

    /// <summary>
    /// token, accessToken (field 12) and sessionId (field 4) are separate fields. Each string has
    /// its own flag, so setting one says nothing about the others.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false)]
    public string token
    {
      get { return _token; }
      set { _token = value; tokenHasVal = true; }
    }
    public bool tokenSpecified
    {
      get { return token != default(global::System.String) && tokenHasVal; }
    }

    /// <summary>
    /// verifyUrl and channelData, fields 6 and 7, are plain strings here; nothing in this class
    /// parses or checks their contents.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false)]
    public string verifyUrl
    {
      get { return _verifyUrl; }
      set { _verifyUrl = value; verifyUrlHasVal = true; }
    }
    public bool verifyUrlSpecified
    {
      get { return verifyUrl != default(global::System.String) && verifyUrlHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false)]
    public string channelData
    {
      get { return _channelData; }
      set { _channelData = value; channelDataHasVal = true; }
    }
    public bool channelDataSpecified
    {
      get { return channelData != default(global::System.String) && channelDataHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false)]
    public string strGameId
    {
      get { return _strGameId; }
      set { _strGameId = value; strGameIdHasVal = true; }
    }
    public bool strGameIdSpecified
    {
      get { return strGameId != default(global::System.String) && strGameIdHasVal; }
    }

    /// <summary>
    /// strGameKey at field 9 follows strGameId at field 8. An unraised flag or a null value makes
    /// strGameKeySpecified false.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false)]
    public string strGameKey
    {
      get { return _strGameKey; }
      set { _strGameKey = value; strGameKeyHasVal = true; }
    }
    public bool strGameKeySpecified
    {
      get { return strGameKey != default(global::System.String) && strGameKeyHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false)]
    public string pf
    {
      get { return _pf; }
      set { _pf = value; pfHasVal = true; }
    }
    public bool pfSpecified
    {
      get { return pf != default(global::System.String) && pfHasVal; }
    }

    /// <summary>
    /// pfKey, field 11, and pf, field 10, are set independently, and pfKeySpecified checks only
    /// pfKey.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false)]
    public string pfKey
    {
      get { return _pfKey; }
      set { _pfKey = value; pfKeyHasVal = true; }
    }
    public bool pfKeySpecified
    {
      get { return pfKey != default(global::System.String) && pfKeyHasVal; }
    }

    /// <summary>
    /// accessToken at field 12 closes the run of strings that began at field 3. Field 13 starts the
    /// next required scalars after channelId.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false)]
    public string accessToken
    {
      get { return _accessToken; }
      set { _accessToken = value; accessTokenHasVal = true; }
    }
    public bool accessTokenSpecified
    {
      get { return accessToken != default(global::System.String) && accessTokenHasVal; }
    }

    /// <summary>
    /// isYSDK is a bool. A false set through the setter still makes isYSDKSpecified true, so false
    /// and unset differ only in the flag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = true)]
    public bool isYSDK
    {
      get { return _isYSDK; }
      set { _isYSDK = value; isYSDKHasVal = true; }
    }
    public bool isYSDKSpecified
    {
      get { var x = this.isYSDK; return isYSDKHasVal; }
    }

    /// <summary>
    /// Field 14 sits beside isYSDK, but nothing here makes one depend on the other; ysdkLoginType
    /// can be set while isYSDK is false.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = true)]
    public int ysdkLoginType
    {
      get { return _ysdkLoginType; }
      set { _ysdkLoginType = value; ysdkLoginTypeHasVal = true; }
    }
    public bool ysdkLoginTypeSpecified
    {
      get { var x = this.ysdkLoginType; return ysdkLoginTypeHasVal; }
    }

    /// <summary>
    /// Fields 15 to 19 are five optional strings, each independent. Setting only IDFA leaves IMEI,
    /// DeviceSN, sdkUserId and Umid unspecified.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false)]
    public string IMEI
    {
      get { return _IMEI; }
      set { _IMEI = value; IMEIHasVal = true; }
    }
    public bool IMEISpecified
    {
      get { return IMEI != default(global::System.String) && IMEIHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false)]
    public string DeviceSN
    {
      get { return _DeviceSN; }
      set { _DeviceSN = value; DeviceSNHasVal = true; }
    }
    public bool DeviceSNSpecified
    {
      get { return DeviceSN != default(global::System.String) && DeviceSNHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false)]
    public string IDFA
    {
      get { return _IDFA; }
      set { _IDFA = value; IDFAHasVal = true; }
    }
    public bool IDFASpecified
    {
      get { return IDFA != default(global::System.String) && IDFAHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = false)]
    public string sdkUserId
    {
      get { return _sdkUserId; }
      set { _sdkUserId = value; sdkUserIdHasVal = true; }
    }
    public bool sdkUserIdSpecified
    {
      get { return sdkUserId != default(global::System.String) && sdkUserIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false)]
    public string Umid
    {
      get { return _Umid; }
      set { _Umid = value; UmidHasVal = true; }
    }
    public bool UmidSpecified
    {
      get { return Umid != default(global::System.String) && UmidHasVal; }
    }

    /// <summary>
    /// Language is a required int at field 20, the only scalar between fields 14 and 24. An unset
    /// instance reads 0 here and false from LanguageSpecified.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(20, IsRequired = true)]
    public int Language
    {
      get { return _Language; }
      set { _Language = value; LanguageHasVal = true; }
    }
    public bool LanguageSpecified
    {
      get { var x = this.Language; return LanguageHasVal; }
    }

    /// <summary>
    /// strPlatform, field 21, is separate from platformId and platformName (fields 25 and 26), and
    /// each has its own flag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(21, IsRequired = false)]
    public string strPlatform
    {
      get { return _strPlatform; }
      set { _strPlatform = value; strPlatformHasVal = true; }
    }
    public bool strPlatformSpecified
    {
      get { return strPlatform != default(global::System.String) && strPlatformHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(22, IsRequired = false)]
    public string deviceId
    {
      get { return _deviceId; }
      set { _deviceId = value; deviceIdHasVal = true; }
    }
    public bool deviceIdSpecified
    {
      get { return deviceId != default(global::System.String) && deviceIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(23, IsRequired = false)]
    public string deviceName
    {
      get { return _deviceName; }
      set { _deviceName = value; deviceNameHasVal = true; }
    }
    public bool deviceNameSpecified
    {
      get { return deviceName != default(global::System.String) && deviceNameHasVal; }
    }

    /// <summary>
    /// aosARMType is a required int at field 24, between deviceName at 23 and platformId at 25. Its
    /// flag rises on any set.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(24, IsRequired = true)]
    public int aosARMType
    {
      get { return _aosARMType; }
      set { _aosARMType = value; aosARMTypeHasVal = true; }
    }
    public bool aosARMTypeSpecified
    {
      // Reads the flag only; the int's value is never range-checked anywhere in this class.
      get { var x = this.aosARMType; return aosARMTypeHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(25, IsRequired = false)]
    public string platformId
    {
      get { return _platformId; }
      set { _platformId = value; platformIdHasVal = true; }
    }
    public bool platformIdSpecified
    {
      get { return platformId != default(global::System.String) && platformIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(26, IsRequired = false)]
    public string platformName
    {
      get { return _platformName; }
      set { _platformName = value; platformNameHasVal = true; }
    }
    public bool platformNameSpecified
    {
      get { return platformName != default(global::System.String) && platformNameHasVal; }
    }

    /// <summary>
    /// channelId2 is a string at field 27 and has no link in code to the int channelId at field 2.
    /// The two carry separate values and flags.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(27, IsRequired = false)]
    public string channelId2
    {
      get { return _channelId2; }
      set { _channelId2 = value; channelId2HasVal = true; }
    }
    public bool channelId2Specified
    {
      get { return channelId2 != default(global::System.String) && channelId2HasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(28, IsRequired = false)]
    public string channelName
    {
      get { return _channelName; }
      set { _channelName = value; channelNameHasVal = true; }
    }
    public bool channelNameSpecified
    {
      get { return channelName != default(global::System.String) && channelNameHasVal; }
    }

    /// <summary>
    /// Fields 29 to 32 are four optional strings, in the order provinceId, provinceName, cityId,
    /// cityName. A null in any one of them leaves just that one unspecified.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(29, IsRequired = false)]
    public string provinceId
    {
      get { return _provinceId; }
      set { _provinceId = value; provinceIdHasVal = true; }
    }
    public bool provinceIdSpecified
    {
      get { return provinceId != default(global::System.String) && provinceIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(30, IsRequired = false)]
    public string provinceName
    {
      get { return _provinceName; }
      set { _provinceName = value; provinceNameHasVal = true; }
    }
    public bool provinceNameSpecified
    {
      get { return provinceName != default(global::System.String) && provinceNameHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(31, IsRequired = false)]
    public string cityId
    {
      get { return _cityId; }
      set { _cityId = value; cityIdHasVal = true; }
    }
    public bool cityIdSpecified
    {
      get { return cityId != default(global::System.String) && cityIdHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(32, IsRequired = false)]
    public string cityName
    {
      get { return _cityName; }
      set { _cityName = value; cityNameHasVal = true; }
    }
    public bool cityNameSpecified
    {
      get { return cityName != default(global::System.String) && cityNameHasVal; }
    }

    /// <summary>
    /// UnderAge is a required int at field 33, between the strings at 32 and 34. A 0 set through
    /// the setter is reported as given.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(33, IsRequired = true)]
    public int UnderAge
    {
      get { return _UnderAge; }
      set { _UnderAge = value; UnderAgeHasVal = true; }
    }
    public bool UnderAgeSpecified
    {
      // Returns UnderAgeHasVal only. The value of UnderAge plays no part, so any int, negative
      // included, counts once set.
      get { var x = this.UnderAge; return UnderAgeHasVal; }
    }

    /// <summary>
    /// OAID at field 34 and zxpi at field 35 are the last optional strings, and a null in either
    /// reads as absent.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(34, IsRequired = false)]
    public string OAID
    {
      get { return _OAID; }
      set { _OAID = value; OAIDHasVal = true; }
    }
    public bool OAIDSpecified
    {
      get { return OAID != default(global::System.String) && OAIDHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(35, IsRequired = false)]
    public string zxpi
    {
      get { return _zxpi; }
      set { _zxpi = value; zxpiHasVal = true; }
    }
    public bool zxpiSpecified
    {
      get { return zxpi != default(global::System.String) && zxpiHasVal; }
    }

    /// <summary>
    /// ustp is the highest field number, 36, and the last required int. A new member needs a number
    /// not used by fields 1 to 36.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(36, IsRequired = true)]
    public int ustp
    {
      get { return _ustp; }
      set { _ustp = value; ustpHasVal = true; }
    }
    public bool ustpSpecified
    {
      get { var x = this.ustp; return ustpHasVal; }
    }
  }
}
