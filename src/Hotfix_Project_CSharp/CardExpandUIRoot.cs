/*
 * Runs a popup with a single CardExpand tab whose page gets a CardsExpandPanel. GetTabBtns binds
 * the title and tab strip, then Start opens the tab: a one-shot FromCardTab request in
 * CardGameData forces CardExpand, otherwise the cached tab is used. The selected tab is kept in a
 * static field that GetCurrentTab exposes, and the tab red point follows CardExpandData whenever
 * Event_UpdateCardGamePanel fires. Closing from the title runs SetMainPanelClose and then
 * RemoveAllTab.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;
using SharkCommonConfig;

public class CardExpandUIRoot : PopUIControl
{
    public enum TabType
    {
        InvalidTab = -1,
        CardExpand = 0
    }

    CardsExpandPanel m_CardExpandPanel;

    UICommonTitle m_Title;
    UICommonRightDiamondTabs m_Tab;

    bool m_SelectCanLevelChapter;

    CardGameData m_CardGameData { get { return GameManager.gameManager.PlayerDataPool.CardGameData; } }

    CardExpandData CardExpandData { get { return GameManager.gameManager.PlayerDataPool.CardExpandData; } }


    /// <summary>
    /// Static, so the value outlives this popup instance and keeps the last tab set until the next
    /// SetActiveContentTab.
    /// </summary>
    static TabType m_currentTabIndex = TabType.InvalidTab;

    protected override bool IsCommonTabs
    {
        get { return true; }
    }

    protected override int SubPanelBaseId
    {
        get { return 24001; }
    }

    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanel");
        InitInspector();

        Start();
    }

    public override void Awake()
    {
        base.Awake();
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCardGamePanel, UpdatePageRedPoint);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCardGamePanel, UpdatePageRedPoint);
    }

    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
        {
            return;
        }

        if (nIndex == (int)TabType.CardExpand)
        {
            m_CardExpandPanel = CheckAndAddComp<CardsExpandPanel>(go);
            AddCompentList(m_CardExpandPanel);
        }
    }

    void InitInspector()
    {
        // Slots are positional: 0 title, 1 tab strip; the title is initialized before InitTabs
        // receives it.
        List<GameObject> gobjList = GetAttrList().m_lstGameObj;

        m_Title = CheckAndAddComp<UICommonTitle>(gobjList[0]);
        m_Title.Init(874, false, true, MONEYTYPE.MONEYTYPE_XianYuZhiYi1, MONEYTYPE.MONEYTYPE_XianYuZhiYi2, MONEYTYPE.MONEYTYPE_XianYuZhiYi3, MONEYTYPE.MONEYTYPE_XianYuZhiYi4);
        m_Title.closeCallBack = CloseBtnOnClick;

        m_Tab = CheckAndAddComp<UICommonRightDiamondTabs>(gobjList[1]);
        m_Tab.InitTabs(m_Title);
    }

    public static TabType GetCurrentTab()
    {
        return m_currentTabIndex;
    }

    void Start()
    {
        // Checked before the cache so it takes precedence; the type is reset to None so later
        // openings fall back to the cached tab.
        if (m_CardGameData.GoToCardShopType == CardGameData.eGoToCardShopType.FromCardTab)
        {
            SwitchTab((int)TabType.CardExpand);
            m_CardGameData.GoToCardShopType = CardGameData.eGoToCardShopType.None;
            return;
        }
        // The last decimal digit of the cache is the tab index, e.g. 20 gives 0; a negative cache
        // gives a negative remainder and falls back to CardExpand.
        int cachedTabIndex = UIManager.GetCacheUIInfo() % 10;
        if (cachedTabIndex >= 0)
            SwitchTab(cachedTabIndex);
        else
            SwitchTab((int)TabType.CardExpand);
    }

    void SwitchTab(int type)
    {
        m_Tab.SwitchTab(type);
        // The cache is only overwritten while it is below 1000, e.g. a cached 1500 is left as is.
        if (UIManager.GetCacheUIInfo() < 1000)
        {
            UIManager.AddCacheUIInfo(type);
        }
        SetActiveContentTab((TabType)type);
    }

    void SetActiveContentTab(TabType tabIndex)
    {
        // Stored for any value, even one with no case; only CardExpand activates a page.
        m_currentTabIndex = tabIndex;
        switch (tabIndex)
        {
            case TabType.CardExpand:
                SetPanelActiveOfCommond((int)TabType.CardExpand);
                break;

            default:
                break;
        }
    }

    void UpdatePageRedPoint()
    {
        CheckCardsExpandRedPoint();
    }

    void CheckCardsExpandRedPoint()
    {
        bool hasNotify = CardExpandData.CheckRedPointOfMainIcon();

        // Skips the tab update while m_Tab is not yet bound by InitInspector.
        if (m_Tab != null)
            m_Tab.SetRedPointState((int)TabType.CardExpand, hasNotify);
    }

    public void CloseBtnOnClick()
    {
        SetMainPanelClose();
        RemoveAllTab();
    }
}
