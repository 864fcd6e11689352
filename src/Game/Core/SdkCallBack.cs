using UnityEngine;

// receives the channel SDK's answers (sent to the "SDKCallBack" object) and hands them to the engine events
public class SdkCallBack : MonoBehaviour
{
    void OnLoginSuccess(string json)
    {
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.GET_SDKLOGIN_SUCCESS, json);
    }

    void OnRealNameInfo(string underAge)
    {
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.REQUEST_REALNAME_INFO_SUCCESS, underAge);
    }
}
