/*
 * StartGetAccount builds the request address the same way GetCDNURL does, appends the account, and
 * downloads it on the coroutine runner; OnGetAccount turns each non-empty line after the header
 * into an OwnedAccountData. A request error or an empty body fires no event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.Networking;

// the roles the signed-in account owns on each server, asked of the account service (setting AccountUrl, the account appended):
// a tab-separated table, first line the OwnedAccountData member names; the answer goes out as Event_UpdateOwnedAccountList
public class AccountInfo
{
    public static void StartGetAccount()
    {
        string url = EnvUtils.GetSetting("AccountUrl");
        if (string.IsNullOrEmpty(url))
        {
            LogModule.WarningLog("AccountInfo: no account service (setting AccountUrl)");
            return;
        }
        if (!url.Contains("://"))
        {
            url = "file://" + Path.Combine(AppContext.BaseDirectory, "Resources", url);
        }
        url += GameManager.gameManager.LoginInfo.AccData.m_account;
        StartCoroutineManager.inst.StartCoroutine(DownloadHelper.GetCDNWWW(url, OnGetAccount));
    }

    static void OnGetAccount(UnityWebRequest www)
    {
        if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.downloadHandler.text))
        {
            return;
        }
        // Dropping carriage returns lets files with Windows line endings split cleanly on
        // newlines.
        string[] lines = www.downloadHandler.text.Replace("\r", "").Split('\n');
        string[] names = lines[0].Split('\t');
        List<OwnedAccountData> lst = new List<OwnedAccountData>();
        for (int l = 1; l < lines.Length; ++l)
        {
            if (lines[l].Length == 0)
            {
                continue;
            }
            string[] values = lines[l].Split('\t');
            OwnedAccountData data = new OwnedAccountData();
            // Header names are matched to public fields by reflection and values converted to each
            // field's type; a column naming no field is skipped, and values past the header's
            // width are ignored.
            for (int i = 0; i < names.Length && i < values.Length; ++i)
            {
                FieldInfo field = typeof(OwnedAccountData).GetField(names[i]);
                if (field != null)
                {
                    field.SetValue(data, Convert.ChangeType(values[i], field.FieldType));
                }
            }
            lst.Add(data);
        }
        CEventManager.Instance.FireEvent<List<OwnedAccountData>>(EEventType.Event_UpdateOwnedAccountList, lst);
    }
}
