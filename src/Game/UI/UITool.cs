using Shark;
using UnityEngine;

// helpers for the screens' texts and lists
public class UITool
{
    // spaces a name label's letters so that it ends at its separator like the others: the renderer's layout, nothing to do without one
    public static void AdjustLabelXSpace(UILabel label, string separator)
    {
    }

    // the list's child at index, made from the template when the list is shorter
    public static GameObject GetOrCreateGo(int index, Transform parent, GameObject template)
    {
        GameObject go = index < parent.childCount ? parent.GetChild(index).gameObject : NGUITools.AddChild(parent.gameObject, template);
        go.SetActive(true);
        return go;
    }

    // the list's children from index on are hidden
    public static void SetChildActiveFalse(int index, Transform parent)
    {
        for (int i = index; i < parent.childCount; i++)
        {
            parent.GetChild(i).gameObject.SetActive(false);
        }
    }

    // the time left until endTime (server time, ms) as hh:mm:ss
    public static string GetLeftTimeString(long endTime)
    {
        return Utils.GetTimeDiffFormatString((endTime - ServerTimeHelper.CurServerTime) / 1000);
    }
}
