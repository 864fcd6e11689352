/*
 * Logs each tip and writes it into a single label named Tip under UI Root/TipUIRoot, creating that
 * label on first use; each new tip replaces the old text.
 */
using UnityEngine;

// the floating tip: one label under the tip layer, showing the latest tip
public class MessageTipManager
{
    public static void ShowTips(int id, params object[] args)
    {
        ShowTips(StrDictionary.GetClientDictionaryString(id, args));
    }

    public void ShowTip(string text)
    {
        ShowTips(text);
    }

    public static void ShowTips(string text)
    {
        Debug.Log("Tip: " + text);
        var root = GameObject.Find("UI Root/TipUIRoot");
        // With no tip root in the scene, the tip is only logged.
        if (root == null)
        {
            return;
        }
        var tip = root.transform.Find("Tip");
        if (tip == null)
        {
            tip = new GameObject("Tip").transform;
            tip.SetParent(root.transform);
            tip.gameObject.AddComponent<UILabel>();
        }
        tip.GetComponent<UILabel>().text = text;
    }
}
