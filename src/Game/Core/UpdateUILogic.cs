/*
 * Each config file is fetched by its own coroutine from the CDN base, and its text lands in a
 * field of GfxLogicBrige.Instance; the three requests run side by side, so they can finish in any
 * order. A failed request logs the error and leaves its field as it was.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

// fetches the config the client reads from its CDN: server list, notice, maintenance text
public class UpdateUILogic
{
    public static bool CanVisitCDN()
    {
        return EnvUtils.GetSetting("CanVisitCDN") == "true";
    }

    public static string GetCDNURL()
    {
        var url = EnvUtils.GetSetting("CdnUrl");
        return url.Contains("://") ? url : "file://" + Path.Combine(AppContext.BaseDirectory, "Resources", url);
    }

    public static void RequestConfig()
    {
        StartCoroutineManager.inst.StartCoroutine(Fetch("fwqlist.txt", text => GfxLogicBrige.Instance.TxtServerList = text));
        StartCoroutineManager.inst.StartCoroutine(Fetch("gonggao.txt", text => GfxLogicBrige.Instance.TxtNoticeList = text));
        StartCoroutineManager.inst.StartCoroutine(Fetch("maintain.txt", text => GfxLogicBrige.Instance.TxtMaintainInfo = text));
    }

    static IEnumerator Fetch(string name, Action<string> onText)
    {
        var url = GetCDNURL() + "/" + name;
        var req = UnityWebRequest.Get(url);
        yield return req.SendWebRequest();
        if (!string.IsNullOrEmpty(req.error))
        {
            LogModule.ErrorLog("### RequestConfig " + url + " " + req.error);
            yield break;
        }
        Debug.Log("### RequestConfig " + name + ":\n" + req.downloadHandler.text.TrimEnd());
        onText(req.downloadHandler.text);
    }
}
