/*
 * Helpers that skip null objects and calls that would change nothing.
 */
using UnityEngine;

// null-safe changes to UI objects
public class UIChecker
{
    public static void SetActive(GameObject go, bool active)
    {
        // SetActive is called only when activeSelf differs from the wanted state.
        if (go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }

    public static void SetActive(Transform t, bool active)
    {
        if (t != null)
        {
            SetActive(t.gameObject, active);
        }
    }

    public static void SetParent(GameObject child, GameObject parent)
    {
        if (child != null && parent != null)
        {
            // With worldPositionStays false the local transform values are kept. Only the child
            // itself takes the parent's layer; its own children keep theirs.
            child.transform.SetParent(parent.transform, false);
            child.layer = parent.layer;
        }
    }
}
