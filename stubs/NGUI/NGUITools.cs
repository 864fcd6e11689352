// Stand-in for NGUI: NGUITools (with the game's pooled-child extensions) and NGUIText.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// undo is ignored, and the copy keeps the prefab's local transform, where NGUI resets
    /// position, rotation and scale.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab, bool undo = false)
    {
        GameObject go = Object.Instantiate(prefab, parent != null ? parent.transform : null);
        if (parent != null)
        {
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetChildLayer(Transform t, int layer)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            child.gameObject.layer = layer;
            SetChildLayer(child, layer);
        }
    }

    public static void DestroyChildren(Transform t)
    {
        while (t.childCount > 0)
        {
            Transform child = t.GetChild(0);
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }

    public static void HideChildren(this UIGrid grid, GameObject pool, int start = 0)
    {
        HideChildren(grid.transform, pool, start);
    }

    public static void HideChildren(this UITable table, GameObject pool, int start = 0)
    {
        HideChildren(table.transform, pool, start);
    }

    static void HideChildren(Transform t, GameObject pool, int start)
    {
        while (t.childCount > start)
        {
            Transform child = t.GetChild(start);
            child.gameObject.SetActive(false);
            child.SetParent(pool.transform, false);
        }
    }

    public static GameObject GetChild(this UIGrid grid, GameObject pool, GameObject prefab)
    {
        return GetChild(grid.gameObject, pool, prefab);
    }

    public static GameObject GetChild(this GameObject parent, GameObject pool, GameObject prefab)
    {
        if (pool.transform.childCount > 0)
        {
            Transform reused = pool.transform.GetChild(0);
            reused.SetParent(parent.transform, false);
            reused.gameObject.SetActive(true);
            return reused.gameObject;
        }
        GameObject go = AddChild(parent, prefab);
        go.SetActive(true);
        return go;
    }
}

public static class NGUIText
{
    /// <summary>
    /// Only two members here, so Left is 0; NGUI also has Automatic (first), Right and Justified.
    /// </summary>
    public enum Alignment
    {
        Left,
        Center,
    }
}
