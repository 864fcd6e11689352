/*
 * Message tagged 2084 with two optional object fields, WELTATROJuBaoGlobalData and
 * WELTATROJuBaoUserData, either of which may be absent. Each Specified property needs both a
 * non-null value and a prior setter call.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)2084)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_JuBaoFuDai_Ret
  {
    private bool GlobalDataHasVal;
    public WELTATROJuBaoGlobalData _GlobalData;
    private bool UserDataHasVal;
    public WELTATROJuBaoUserData _UserData;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false)]
    public WELTATROJuBaoGlobalData GlobalData
    {
      get { return _GlobalData; }
      set { _GlobalData = value; GlobalDataHasVal = true; }
    }
    public bool GlobalDataSpecified
    {
      // Example: a fresh instance returns false. After GlobalData = null it still returns false,
      // because the value is null.
      get { return GlobalData != default(global::Shark.WELTATROJuBaoGlobalData) && GlobalDataHasVal; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
    public WELTATROJuBaoUserData UserData
    {
      get { return _UserData; }
      set { _UserData = value; UserDataHasVal = true; }
    }
    public bool UserDataSpecified
    {
      get { return UserData != default(global::Shark.WELTATROJuBaoUserData) && UserDataHasVal; }
    }
  }
}
