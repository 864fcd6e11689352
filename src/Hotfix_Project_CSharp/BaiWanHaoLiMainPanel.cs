/*
 * Runs a two-tab reward popup whose tabs split one reward table by row type. The Level tab shows
 * type 1 rows, which unlock by character level, and the Day tab shows type 2 rows, which unlock by
 * total login days. GetTabBtns binds the prefab objects, opens the cached or default tab and
 * paints both tab red points. SwitchTab caches the tab, swaps the title sprite and page, and
 * writes the tab index plus one to PlayerDataPool.BaiWanHaoLiTabID, the value BaiWanHaoLiPanel
 * filters its rows by. Red points are recomputed whenever Event_BaiWanHaoLiRedPointUpdate fires.
 */
using System.Collections.Generic;
using UnityEngine;
using SharkCommonConfig;
using Shark;

public class BaiWanHaoLiMainPanel : PopUIControl
{

    /// <summary>
    /// Values double as tab button indexes and page indexes; the matching reward-table type is the
    /// value plus one, so Level 0 pairs with type 1 and Day 1 with type 2.
    /// </summary>
    private enum TabType
    {
        Level = 0,
        Day,
    }

    UICommonTitle m_Title;

    UICommonRightDiamondTabs m_rightTabs;

    GameObject m_MainPanel;

    /// <summary>
    /// 标题图片
    /// </summary>
    UISprite m_TitleSpr;

    BaiWanHaoLiPanel m_LevelPanel;
    BaiWanHaoLiPanel m_DayPanel;

    protected override int SubPanelBaseId
    {
        get { return 26001; }
    }

    protected override bool IsCommonTabs
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Setup entry point for this popup; the inspector objects must be bound before Start, because
    /// SwitchTab uses m_rightTabs and m_TitleSpr.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanel");
        InitInspector();

        Start();
        UpdateRedPoint();
    }

    void InitInspector()
    {
        // Attribute slots are positional: 0 title, 1 right tabs, 2 main panel, 3 title sprite
        // object; the title is initialized before InitTabs receives it.
        var infoList = GetAttrList();
        m_Title = CheckAndAddComp<UICommonTitle>(infoList.m_lstGameObj[0]);
        m_rightTabs = CheckAndAddComp<UICommonRightDiamondTabs>(infoList.m_lstGameObj[1]);
        m_Title.Init(863, true, true, Shark.MONEYTYPE.MONEYTYPE_BindMoney, Shark.MONEYTYPE.MONEYTYPE_BindYuanBao, Shark.MONEYTYPE.MONEYTYPE_YUANBAO, Shark.MONEYTYPE.MONEYTYPE_INVALID);

        m_MainPanel = infoList.m_lstGameObj[2];
        m_TitleSpr = infoList.m_lstGameObj[3].GetComponent<UISprite>();

        m_rightTabs.InitTabs(m_Title, false);
    }
    void Start()
    {
        // Only the last decimal digit of the cached value is used as the tab index, e.g. 21 gives
        // 1 (Day); a negative cache gives a negative remainder in C#, e.g. -1 % 10 = -1, so the
        // Level tab is used.
        int cachedTabIndex = UIManager.GetCacheUIInfo() % 10;
        if (cachedTabIndex >= 0)
            SwitchTab(cachedTabIndex);
        else
            SwitchTab((int)TabType.Level);
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_BaiWanHaoLiRedPointUpdate, UpdateRedPoint);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BaiWanHaoLiRedPointUpdate, UpdateRedPoint);
    }

    void UpdateRedPoint()
    {
        m_rightTabs.SetRedPointState((int)TabType.Level, SerRedPoint((int)TabType.Level));
        m_rightTabs.SetRedPointState((int)TabType.Day, SerRedPoint((int)TabType.Day));
    }

    /// <summary>
    /// Returns true as soon as one row of the tab's type has its threshold (charLv) reached and is
    /// not yet claimed, e.g. on the Day tab with 5 login days an unclaimed type 2 row with charLv 3
    /// lights the point.
    /// </summary>
    bool SerRedPoint(int index)
    {
        // Shifts the tab index to a table type so it can be compared with curTab.type.
        index += 1;
        List<Tab_BaiWanHaoLi> tempLst = DataInstance<Tab_BaiWanHaoLi>.Instance.ListData;
        for (int i = 0; i < tempLst.Count; i++)
        {
            var curTab = tempLst[i];
            if (curTab.type == (int)TabType.Level + 1 && index == (int)TabType.Level + 1)
            {
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= curTab.charLv && HasGot(curTab) == false)
                {
                    return true;
                }
            }
            else if (curTab.type == (int)TabType.Day + 1 && index == (int)TabType.Day + 1)
            {
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_TotalLoginDays) >= curTab.charLv && HasGot(curTab) == false)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// A row counts as claimed when its Id is in the player's claimed list; a null row counts as
    /// unclaimed.
    /// </summary>
    bool HasGot(Tab_BaiWanHaoLi vCurTab)
    {
        if (vCurTab == null)
        {
            return false;
        }

        return GameManager.gameManager.PlayerDataPool.BaiWanHaoLiRewardList.Contains(vCurTab.Id);
    }

    /// <summary>
    /// Both tabs use the same BaiWanHaoLiPanel component on different page objects, each registered
    /// with AddCompentList after ProcessInit; a null page object or any other index is ignored.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
        {
            return;
        }
        switch (nIndex)
        {
            case (int)TabType.Level:
                m_LevelPanel = CheckAndAddComp<BaiWanHaoLiPanel>(go, false);
                m_LevelPanel.ProcessInit(null);
                AddCompentList(m_LevelPanel);
                break;
            case (int)TabType.Day:
                m_DayPanel = CheckAndAddComp<BaiWanHaoLiPanel>(go, false);
                m_DayPanel.ProcessInit(null);
                AddCompentList(m_DayPanel);
                break;
            default:
                break;
        }

    }

    void SwitchTab(int tabIndex)
    {

        // Cached first so the next Start reopens this tab.
        UIManager.AddCacheUIInfo(tabIndex);

        m_rightTabs.SwitchTab(tabIndex);
        switch (tabIndex)
        {
            case (int)TabType.Level:
                m_TitleSpr.spriteName = "biaoyu_sj";
                SetPanelActiveOfCommond((int)TabType.Level);
                break;
            case (int)TabType.Day:
                m_TitleSpr.spriteName = "biaoyu_dl";
                SetPanelActiveOfCommond((int)TabType.Day);
                break;
        }

        // Stored as a table type (index + 1); BaiWanHaoLiPanel reads it to filter rows and to
        // choose between the level and login-day label.
        GameManager.gameManager.PlayerDataPool.BaiWanHaoLiTabID = tabIndex + 1;
    }
}
