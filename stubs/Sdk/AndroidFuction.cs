// Stand-in for the game's bridge to the Android activity (native side): each call is logged.
using UnityEngine;

public static class AndroidFuction
{
    public static T CallUnityPlayerActivityMethod<T>(string methodName, params object[] args)
    {
        Debug.Log("AndroidFuction.CallUnityPlayerActivityMethod(" + methodName + ")");
        return default(T);
    }
}
