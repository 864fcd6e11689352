using System;
using System.Collections.Generic;
using UnityEngine;

// the packs the character sheet shows: the worn equipment or a favourite set
public enum EQuickChangeType
{
    Type_Equip,
    Type_Fav,
}

// the character sheet's quick-change strip: it shows the pack chosen (it has no parts of its own here)
public class QuickChangeEquipPanel : ComponentBase
{
    public void UpdateQuickChangeEquipView(EQuickChangeType type)
    {
    }
}

// a scroll view of many cells shown by a few children in rows of five: each child is handed the cell it shows
public class ItemWrapScrollViewContent : ComponentBase
{
    const int RowCount = 5;
    readonly List<GameObject> m_Children = new List<GameObject>();
    int m_ItemSize;
    int m_TotalSize;
    Action<int, GameObject> m_OnInitItem;
    Action<int, GameObject> m_OnUpdateItem;

    public void Init(int itemSize, int totalSize, int childCount, Action<int, GameObject> onInitItem, Action<int, GameObject> onUpdateItem)
    {
        m_ItemSize = itemSize;
        m_TotalSize = totalSize;
        m_OnInitItem = onInitItem;
        m_OnUpdateItem = onUpdateItem;
    }

    public void CalChild(Transform parent)
    {
        m_Children.Clear();
        for (int i = 0; i < parent.childCount; i++)
        {
            m_Children.Add(parent.GetChild(i).gameObject);
            m_OnInitItem(i, m_Children[i]);
        }
    }

    public void SetTotalSize(int totalSize)
    {
        m_TotalSize = totalSize;
    }

    // back at the top: the children show the first cells, those past the last cell hidden
    public void ResetPosition()
    {
        for (int i = 0; i < m_Children.Count; i++)
        {
            m_Children[i].transform.localPosition = new Vector3(i % RowCount * m_ItemSize, -(i / RowCount) * m_ItemSize, 0f);
            m_Children[i].SetActive(i < m_TotalSize);
            m_OnUpdateItem(i, m_Children[i]);
        }
    }
}

// copies of templates by key
public class GameObjPool
{
    public T AddChild<T>(string key, Transform parent, bool active, GameObject template) where T : ComponentBase, new()
    {
        var go = UnityEngine.Object.Instantiate(template, parent);
        go.name = key;
        go.SetActive(active);
        return ComponentFactory.Inst.CheckAndCreateComponent<T>(go);
    }
}
