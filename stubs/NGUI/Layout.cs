// Stand-in for NGUI: UIGrid, UITable, UIScrollView, UIDragScrollView, UICenterOnChild and SpringPanel.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellHeight = 200f;

    public void Reposition()
    {
        int index = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(0f, -cellHeight * index++, 0f);
            }
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class SpringPanel : MonoBehaviour
{
    // springs the panel to the position: here it is there at once
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        go.transform.localPosition = pos;
        return go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
    }
}

public class UITable : MonoBehaviour
{
    // lays the active children out in a column, each below the one before by its height
    public void Reposition()
    {
        float y = 0f;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(0f, y, 0f);
                UIWidget w = child.GetComponent<UIWidget>();
                y -= w != null ? w.height : 0;
            }
        }
    }
}

public class UICenterOnChild : MonoBehaviour
{
}
