/*
 * Coroutine that sends a GET request and hands it to the callback once done; an error is logged
 * first, but the callback still runs.
 */
using System;
using System.Collections;
using UnityEngine.Networking;

// GET requests to the CDN
public class DownloadHelper
{
    public static IEnumerator GetCDNWWW(string url, Action<UnityWebRequest> callback)
    {
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (!string.IsNullOrEmpty(www.error))
        {
            LogModule.ErrorLog("### GetCDNWWW " + url + " " + www.error);
        }
        callback(www);
    }
}
