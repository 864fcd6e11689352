// Stand-in for the channel SDK's connector (sign-in, billing, analytics): each call is logged.
using System.Collections;
using LitJson;
using UnityEngine;

public static class ChanConnector
{
    public static void CustomizedEvent(string eventName, string param1, string param2)
    {
        Debug.Log("ChanConnector.CustomizedEvent(" + eventName + ", " + param1 + ", " + param2 + ")");
    }

    public static void ExitGame()
    {
        Debug.Log("ChanConnector.ExitGame()");
        Application.Quit();
    }

    public static void GameServerListed(string serverId, string serverName, string result)
    {
        Debug.Log("ChanConnector.GameServerListed(" + serverId + ", " + serverName + ", " + result + ")");
    }

    public static JsonData GetJsonData()
    {
        Debug.Log("ChanConnector.GetJsonData()");
        return new JsonData();
    }

    public static void GameEvent(JsonData data)
    {
        Debug.Log("ChanConnector.GameEvent(" + data.ToJson() + ")");
    }

    public static bool IsChuJianAnyChannel()
    {
        Debug.Log("ChanConnector.IsChuJianAnyChannel()");
        return false;
    }

    public static void Pay(string productName, int productId, int productCount, int price, string productDesc, int leftCoinCount, string roleId, int roleLevel, string roleName, string serverId, string serverName, string vipLevel, string platformProductId, int shopId, string productQuantity)
    {
        Debug.Log("ChanConnector.Pay(" + productName + ", " + productId + ", " + productCount + ", " + price + ", " + productDesc + ", " + leftCoinCount + ", " + roleId + ", " + roleLevel + ", " + roleName + ", " + serverId + ", " + serverName + ", " + vipLevel + ", " + platformProductId + ", " + shopId + ", " + productQuantity + ")");
    }

    public static void SetTradeInfo(string tradeInfo)
    {
        Debug.Log("ChanConnector.SetTradeInfo(" + tradeInfo + ")");
    }

    public static void GetProductInfo(string platformProductId)
    {
        Debug.Log("ChanConnector.GetProductInfo(" + platformProductId + ")");
    }

    public static bool s_IsLogined;

    // the sign-in stand-in's account: the setting SdkUserId of Resources/Settings.txt
    public static string SdkUserId = ReadSetting("SdkUserId");

    static string ReadSetting(string key)
    {
        string file = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", "Settings.txt");
        foreach (string line in System.IO.File.ReadAllLines(file))
        {
            if (line.StartsWith(key + "="))
            {
                return line.Substring(key.Length + 1).Trim();
            }
        }
        return "";
    }

    // the native side answers on a later frame through the "SDKCallBack" object, as UnitySendMessage does
    static void Answer(string method, string message)
    {
        GameObject receiver = GameObject.Find("SDKCallBack");
        receiver.GetComponent<MonoBehaviour>().StartCoroutine(Send(receiver, method, message));
    }

    static IEnumerator Send(GameObject receiver, string method, string message)
    {
        yield return null;
        receiver.SendMessage(method, message);
    }

    public static void StartLogin()
    {
        Debug.Log("ChanConnector.StartLogin()");
        JsonData account = new JsonData();
        account["userId"] = SdkUserId;
        account["userName"] = SdkUserId;
        account["sessionId"] = "session-" + SdkUserId;
        account["token"] = "token-" + SdkUserId;
        Answer("OnLoginSuccess", account.ToJson());
    }

    public static void RequestRealNameInfo()
    {
        Debug.Log("ChanConnector.RequestRealNameInfo()");
        Answer("OnRealNameInfo", "0");
    }

    public static void EnterUserCenter()
    {
        Debug.Log("ChanConnector.EnterUserCenter()");
    }

    public static void ShowUserCenter()
    {
        Debug.Log("ChanConnector.ShowUserCenter()");
    }

    public static void onLoginSuccess(string account)
    {
        Debug.Log("ChanConnector.onLoginSuccess(" + account + ")");
    }

    public static void onFinishLoaded(int milliseconds)
    {
        Debug.Log("ChanConnector.onFinishLoaded(" + milliseconds + ")");
    }

    public static int GetPlatformId()
    {
        Debug.Log("ChanConnector.GetPlatformId()");
        return 0;
    }

    public static string GetChannelId()
    {
        Debug.Log("ChanConnector.GetChannelId()");
        return "0";
    }

    public static string GetChannelName()
    {
        Debug.Log("ChanConnector.GetChannelName()");
        return "";
    }

    public static string GetPlatformEnName()
    {
        Debug.Log("ChanConnector.GetPlatformEnName()");
        return "";
    }

    public static string GetPlatformCnName()
    {
        Debug.Log("ChanConnector.GetPlatformCnName()");
        return "";
    }

    public static string getChannelData()
    {
        Debug.Log("ChanConnector.getChannelData()");
        return "";
    }

    public static string getGameId()
    {
        Debug.Log("ChanConnector.getGameId()");
        return "";
    }

    public static string getGameKey()
    {
        Debug.Log("ChanConnector.getGameKey()");
        return "";
    }

    public static bool IsYSDKChannel()
    {
        Debug.Log("ChanConnector.IsYSDKChannel()");
        return false;
    }

    public static bool IsIxviVexAnyChannel()
    {
        Debug.Log("ChanConnector.IsIxviVexAnyChannel()");
        return false;
    }
}
