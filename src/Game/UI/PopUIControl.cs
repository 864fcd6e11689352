using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// a pop-up screen with pages: page i is MainPanel's child i, set up the first time it shows;
// without the common tabs its tab is RightTabButtons' child i, with a "Select" mark and a "RedPoint"
public class PopUIControl : ComponentBase
{
    protected Transform MainPanel;
    protected Transform RightTabButtons;
    readonly Dictionary<int, UIPageControl> m_Pages = new Dictionary<int, UIPageControl>();
    readonly Dictionary<int, System.Func<bool>> m_RedPointFuncs = new Dictionary<int, System.Func<bool>>();
    readonly HashSet<int> m_InitedPages = new HashSet<int>();

    protected virtual int SubPanelBaseId
    {
        get { return 0; }
    }

    protected virtual bool IsCommonTabs
    {
        get { return false; }
    }

    /// <summary>
    /// Tab buttons must be fetched first: RefreshRedPoint skips every red point while
    /// RightTabButtons is null.
    /// </summary>
    public override void Awake()
    {
        GetTabBtns();
        InitRedPointFunc();
        RefreshRedPoint();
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
        // UnRegisterEvent can run from both OnDisable and OnDestroy, so overrides should tolerate
        // a second call.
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

    protected virtual void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
    }

    protected virtual void InitRedPointFunc()
    {
    }

    // whether the function a page belongs to is open; nothing here says which function a page has
    protected virtual bool CanShowPage(int nId)
    {
        return true;
    }

    protected void SetPageRedPoint(int nIndex, System.Func<bool> redPointFunc)
    {
        // Registering the same index again replaces its earlier func rather than adding a second
        // one.
        m_RedPointFuncs[nIndex] = redPointFunc;
    }

    protected void RefreshRedPoint()
    {
        foreach (var pair in m_RedPointFuncs)
        {
            // Tabs past RightTabButtons' child count, or without a "RedPoint" child, are skipped
            // and their func is not called.
            Transform redPoint = RightTabButtons != null && pair.Key < RightTabButtons.childCount ? RightTabButtons.GetChild(pair.Key).Find("RedPoint") : null;
            if (redPoint != null)
            {
                redPoint.gameObject.SetActive(pair.Value());
            }
        }
    }

    // page nIndex shows and its tab is marked; the screen keeps the tab for its next opening
    protected void SetPanel(int nIndex)
    {
        // An nIndex outside the children hides every page and creates no page control.
        for (int i = 0; i < MainPanel.childCount; i++)
        {
            GameObject go = MainPanel.GetChild(i).gameObject;
            UIPageControl page;
            // The control is created and InitPage runs only the first time an index shows; later
            // calls reuse it.
            if (i == nIndex && !m_Pages.TryGetValue(i, out page))
            {
                page = m_Pages[i] = new UIPageControl();
                InitPage(i, go, page);
            }
            go.SetActive(i == nIndex);
            // Pages never shown have no control, so only created pages get SetShow(false) and
            // their hide callback.
            if (m_Pages.TryGetValue(i, out page))
            {
                page.SetShow(i == nIndex);
            }
            Transform select = RightTabButtons != null && i < RightTabButtons.childCount ? RightTabButtons.GetChild(i).Find("Select") : null;
            if (select != null)
            {
                select.gameObject.SetActive(i == nIndex);
            }
        }
        UIManager.AddCacheUIInfo(nIndex);
    }

    protected void SetPanelActiveOfCommond(int nIndex)
    {
        for (int i = 0; i < MainPanel.childCount; i++)
        {
            GameObject page = MainPanel.GetChild(i).gameObject;
            page.SetActive(i == nIndex);
            // HashSet.Add is false for a known index, so InitPageOfCommond runs once per page
            // until RemoveAllTab.
            if (i == nIndex && m_InitedPages.Add(i))
            {
                AddAndProcessCoroutine(InitPageLater(i, page));
            }
        }
    }

    // a page starts once loaded: after the lines of its caller ran
    IEnumerator InitPageLater(int nIndex, GameObject page)
    {
        yield return null;
        InitPageOfCommond(nIndex, page);
    }

    // the pages a screen keeps: nothing here goes over them again
    protected void AddCompentList(ComponentBase comp)
    {
    }

    // the screen closes
    protected void SetMainPanelClose()
    {
        Object.Destroy(gameObject);
    }

    // the pages are let go: a next opening sets them up again
    protected void RemoveAllTab()
    {
        // Red-point funcs are kept; only the page state is dropped here.
        m_Pages.Clear();
        m_InitedPages.Clear();
    }
}

// a page of a pop-up screen: set up the first time it shows, told when it shows and hides
public class UIPageControl
{
    EventDelegate m_OnInit;
    EventDelegate m_OnShow;
    EventDelegate m_OnHide;
    bool m_Inited;
    bool m_Shown;

    /// <summary>
    /// InitControl must run before the first SetShow(true): the delegates are executed without a
    /// null check.
    /// </summary>
    public void InitControl(GameObject go, EventDelegate onInit, EventDelegate onShow, EventDelegate onHide)
    {
        m_OnInit = onInit;
        m_OnShow = onShow;
        m_OnHide = onHide;
    }

    public void SetShow(bool show)
    {
        // The init callback runs once, before the first show; repeated shows fire onShow each
        // time.
        if (show && !m_Inited)
        {
            m_Inited = true;
            m_OnInit.Execute();
        }
        if (show)
        {
            m_OnShow.Execute();
        }
        else if (m_Shown)
        {
            m_OnHide.Execute();
        }
        m_Shown = show;
    }
}
