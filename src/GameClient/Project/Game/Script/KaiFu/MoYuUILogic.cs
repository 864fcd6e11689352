/*
 * Hosts a popup with a racing tab and a notice tab, framed by a shared title bar and right-side
 * diamond tabs. GetTabBtns drives setup in order: it finds MainPanel, builds the title and tabs,
 * selects the starting tab, refreshes the red point, runs OnEnable and then asks the server for
 * star-domain data. Tab clicks arrive as Event_OnDiamondTabSelect and go through SwitchTab, which
 * moves the tab highlight and asks the base class to show the matching page. When the base class
 * builds a page, InitPageOfCommond attaches that page's component and caches its index, so
 * reopening returns to the last tab.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class MoYuUILogic : PopUIControl
{
    public enum TabType
    {
        Racing = 0,//冲刺
        Notice = 1,//公告
    }

    private RacingMainUILogic m_RacingMainUILogic;
    private MoYuNoticePanel m_MoYuNotice;

    private UICommonTitle m_title;
    private UICommonRightDiamondTabs m_rightTabs;

    private ShenYuData m_ShenYuData { get { return GameManager.gameManager.PlayerDataPool.ShenYuData; } }

    protected override int SubPanelBaseId
    {
        get { return 20001; }
    }

    protected override bool IsCommonTabs
    {
        get { return true; }
    }

    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanel");
        InitInspector();
        Start();
        UpdateRedPoint();
        OnEnable();
        SendXingYuDataCG();
    }

    private void InitInspector()
    {
        List<GameObject> objList = GetAttrList().m_lstGameObj;
        // Object slot 0 must hold the title and slot 1 the tab strip; CheckAndAddComp attaches the
        // component when it is absent.
        m_title = CheckAndAddComp<UICommonTitle>(objList[0], true);
        m_rightTabs = CheckAndAddComp<UICommonRightDiamondTabs>(objList[1], true);
        m_title.Init(859, true, true, MONEYTYPE.MONEYTYPE_BindMoney, MONEYTYPE.MONEYTYPE_BindYuanBao, MONEYTYPE.MONEYTYPE_YUANBAO, MONEYTYPE.MONEYTYPE_INVALID);
        // The tabs are bound to the title so both act as one frame.
        m_rightTabs.InitTabs(m_title, false);
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenYuRedPoint, UpdateRedPoint);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenYuRedPoint, UpdateRedPoint);
    }

    private void Start()
    {
        // Only the last digit of the cached value is used, so a cached 11 selects tab 1 (Notice).
        // C# keeps the sign in %, so a negative cache gives a negative remainder and falls back to
        // tab 0.
        int selectId = UIManager.GetCacheUIInfo() % 10;
        if (selectId >= 0)
        {
            SwitchTab(selectId);
        }
        else
        {
            SwitchTab(0);
        }
    }

    private void SwitchTab(int tabIndex)
    {
        // The highlight is switched before the page so that both stay in step for every index
        // passed in.
        m_rightTabs.SwitchTab(tabIndex);

        switch (tabIndex)
        {
            case (int)TabType.Racing:
                SetPanelActiveOfCommond((int)TabType.Racing);
                break;
            case (int)TabType.Notice:
                SetPanelActiveOfCommond((int)TabType.Notice);
                break;
        }
    }

    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null) { return; }
        switch (nIndex)
        {
            case 0://冲刺页签
                {
                    // Each page component is created and initialised only when its page object is
                    // first built, then added to the base class component list.
                    m_RacingMainUILogic = CheckAndAddComp<RacingMainUILogic>(go, false);
                    m_RacingMainUILogic.ProcessInit(null);
                    AddCompentList(m_RacingMainUILogic);
                    break;
                }
            case 1://公告页签
                {
                    m_MoYuNotice = CheckAndAddComp<MoYuNoticePanel>(go, false);
                    m_MoYuNotice.ProcessInit(null);
                    AddCompentList(m_MoYuNotice);
                    break;
                }
        }

        // Stores the built page index, which Start reads back through modulo 10 the next time the
        // window opens.
        UIManager.AddCacheUIInfo(nIndex);
    }

    public void UpdateRedPoint()
    {
        // Only the Racing tab gets a red point, and its state is read from ShenYuData each time
        // this runs.
        m_rightTabs.SetRedPointState((int)TabType.Racing, m_ShenYuData.RacingRewardRedPoint());
    }

    private void SendXingYuDataCG()
    {
        LogModule.DebugLog("SendXingYuDataCG");
        CG_XingYuData_Ask msg = new CG_XingYuData_Ask();
        NetworkSystem.Instance.SendMessage(msg);
    }
}
