// Stand-in for a player's hands on NGUI screens: lists, clicks and types into the objects under "UI Root".
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class UIDriver
{
    public static string Dump()
    {
        GameObject root = GameObject.Find("UI Root");
        if (root == null)
        {
            return "no active \"UI Root\" object";
        }
        List<string> lines = new List<string>();
        Walk(root.transform, "", lines);
        return string.Join("\n", lines);
    }

    private static void Walk(Transform t, string prefix, List<string> lines)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            string path = prefix + Segment(t, i);
            StringBuilder line = new StringBuilder(path);
            UILabel label = child.GetComponent<UILabel>();
            if (label != null)
            {
                line.Append(" \"").Append((label.text ?? "").Replace("\r", "").Replace("\n", "\\n")).Append('"');
            }
            if (IsClickable(child.gameObject))
            {
                line.Append(" [button]");
            }
            lines.Add(line.ToString());
            Walk(child, path + "/", lines);
        }
    }

    private static string Segment(Transform parent, int index)
    {
        string name = parent.GetChild(index).name;
        int same = 0;
        for (int i = 0; i < index; i++)
        {
            if (parent.GetChild(i).name == name)
            {
                same++;
            }
        }
        return same == 0 ? name : name + "#" + same;
    }

    private static bool IsClickable(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return go.GetComponent<UIButton>() != null || (listener != null && listener.onClick != null);
    }

    public static GameObject Find(string path)
    {
        GameObject root = GameObject.Find("UI Root");
        if (root == null)
        {
            return null;
        }
        Transform t = root.transform;
        foreach (string part in path.Split('/'))
        {
            if (part.Length == 0)
            {
                continue;
            }
            int hash = part.LastIndexOf('#');
            string name = part;
            int nth = 0;
            if (hash > 0 && int.TryParse(part.Substring(hash + 1), out nth))
            {
                name = part.Substring(0, hash);
            }
            Transform next = null;
            for (int i = 0; i < t.childCount && next == null; i++)
            {
                if (t.GetChild(i).name == name && nth-- == 0)
                {
                    next = t.GetChild(i);
                }
            }
            if (next == null)
            {
                return null;
            }
            t = next;
        }
        return t.gameObject;
    }

    private static string Check(string path, GameObject go)
    {
        if (go == null)
        {
            return "no object at UI Root/" + path;
        }
        if (!go.activeInHierarchy)
        {
            return path + " is not active";
        }
        return null;
    }

    public static string Click(string path)
    {
        GameObject go = Find(path);
        string error = Check(path, go);
        if (error != null)
        {
            return error;
        }
        if (!IsClickable(go))
        {
            return path + " has no UIButton and no UIEventListener.onClick";
        }
        UIButton button = go.GetComponent<UIButton>();
        if (button != null && !button.isEnabled)
        {
            return path + " is a disabled button";
        }
        go.SendMessage("OnClick", null);
        return null;
    }

    public static string Input(string path, string text)
    {
        GameObject go = Find(path);
        string error = Check(path, go);
        if (error != null)
        {
            return error;
        }
        UIInput input = go.GetComponent<UIInput>();
        if (input == null)
        {
            return path + " has no UIInput";
        }
        input.value = text;
        return null;
    }
}
