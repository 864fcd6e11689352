using System.Collections.Generic;
using UnityEngine;

// a pop-up screen with pages: with the common tabs, page i is MainPanel's child i, set up the first time it shows
public class PopUIControl : ComponentBase
{
    protected Transform MainPanel;
    readonly List<ComponentBase> m_CompentList = new List<ComponentBase>();
    readonly HashSet<int> m_InitedPages = new HashSet<int>();

    protected virtual int SubPanelBaseId
    {
        get { return 0; }
    }

    protected virtual bool IsCommonTabs
    {
        get { return false; }
    }

    public override void Awake()
    {
        GetTabBtns();
    }

    public override void OnEnable()
    {
        RegisterEvent();
    }

    public override void OnDisable()
    {
        UnRegisterEvent();
    }

    public override void OnDestroy()
    {
        UnRegisterEvent();
    }

    protected virtual void GetTabBtns()
    {
    }

    protected virtual void RegisterEvent()
    {
    }

    protected virtual void UnRegisterEvent()
    {
    }

    protected virtual void InitPageOfCommond(int nIndex, GameObject go)
    {
    }

    protected void SetPanelActiveOfCommond(int nIndex)
    {
        for (int i = 0; i < MainPanel.childCount; i++)
        {
            GameObject page = MainPanel.GetChild(i).gameObject;
            page.SetActive(i == nIndex);
            if (i == nIndex && m_InitedPages.Add(i))
            {
                InitPageOfCommond(i, page);
            }
        }
    }

    protected void AddCompentList(ComponentBase comp)
    {
        if (comp != null && !m_CompentList.Contains(comp))
        {
            m_CompentList.Add(comp);
        }
    }

    // the screen closes
    protected void SetMainPanelClose()
    {
        Object.Destroy(gameObject);
    }

    // the pages are let go: a next opening sets them up again
    protected void RemoveAllTab()
    {
        m_CompentList.Clear();
        m_InitedPages.Clear();
    }
}
