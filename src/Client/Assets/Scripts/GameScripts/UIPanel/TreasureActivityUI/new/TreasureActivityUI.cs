/*
 * Tabbed popup for the treasure activity. It hosts the all-people mission panel, the limited-time
 * shop panel and the treasure-hunter panel as pages. Awake first runs the base setup, then asks
 * the server for activity data, wires the close and tab buttons, and opens the tab taken from the
 * cached UI info. InitPage attaches each page's component and gives its page control the
 * component's init, show and hide delegates. A Event_UpdateTreasureActivityUI event refreshes the
 * red points of all three tabs, whose state comes from TreasureActivityData.
 */
using System;
using Games.GlobeDefine;
using UnityEngine;
using Shark;

public partial class TreasureActivityUI : PopUIControl
{
    GameObject m_PanelContainer;
    UIGrid m_Grid;
    AllPeopleTreasurePanel m_APTPanel;
    TimeLimitedTreasurePanel m_TLTPanel;
    TreasureHunterPanel m_THPanel;

    /// <summary>
    /// Set to the all-people tab in InitInspector.
    /// </summary>
    private ETreasureActivityTabType m_CurrentTabIndex;
    protected override int SubPanelBaseId
    {
        get
        {
            return (int)Shark.EPanelRenderOrder.UI_OtherPanel;
        }
    }

    // 数据来源
    private TreasureActivityData m_TreasureActivityData { get { return GameManager.gameManager.PlayerDataPool.TreasureActivityData; } }

    #region override/virtual方法
    void InitVariables()
    {
        // Sends the data request as soon as the popup wakes, so the sub panels can refresh when
        // the server's update events come back.
        AskTreasureActivityMsg();
    }
    void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        var lstGameObj = attrList.m_lstGameObj;
        var lstUIButton = attrList.m_lstUIButton;

        m_PanelContainer = lstGameObj[(int)EnumGameObject.PanelContainer];
        m_Grid = lstGameObj[(int)EnumGameObject.TabBtnContainer].GetComponent<UIGrid>();

        lstUIButton[(int)EnumButton.CloseBtn].onClick.Add(new EventDelegate(OnCloseBtnClick));
        lstUIButton[(int)EnumButton.TabBtn0].onClick.Add(new EventDelegate(SwitchAllPeople));
        lstUIButton[(int)EnumButton.TabBtn1].onClick.Add(new EventDelegate(SwitchTimeLimited));
        lstUIButton[(int)EnumButton.TabBtn2].onClick.Add(new EventDelegate(SwitchTreasureHunter));
        m_CurrentTabIndex = ETreasureActivityTabType.AllPeopleTreasurePanel;
    }
    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        if (go == null || page == null)
        {
            return;
        }
        // Each known tab index gets its component, which is also added to the component list.
        // Unknown indexes are ignored.
        switch (nIndex)
        {
            case (int)ETreasureActivityTabType.AllPeopleTreasurePanel:
                m_APTPanel = this.CheckAndAddComp<AllPeopleTreasurePanel>(go, false);
                AddCompentList(m_APTPanel);
                page.InitControl(go, new EventDelegate(m_APTPanel.ForceInit), new EventDelegate(m_APTPanel.OnShow), new EventDelegate(m_APTPanel.OnHide));
                break;
            case (int)ETreasureActivityTabType.TimeLimitedTreasurePanel:
                m_TLTPanel = this.CheckAndAddComp<TimeLimitedTreasurePanel>(go, false);
                AddCompentList(m_TLTPanel);
                page.InitControl(go, new EventDelegate(m_TLTPanel.ForceInit), new EventDelegate(m_TLTPanel.OnShow), new EventDelegate(m_TLTPanel.OnHide));
                break;
            case (int)ETreasureActivityTabType.TreasureHunterPanel:
                m_THPanel = this.CheckAndAddComp<TreasureHunterPanel>(go, false);
                AddCompentList(m_THPanel);
                page.InitControl(go, new EventDelegate(m_THPanel.ForceInit), new EventDelegate(m_THPanel.OnShow), new EventDelegate(m_THPanel.OnHide));
                break;
            default:
                break;
        }
    }
    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("PanelContainer");
        RightTabButtons = transform.Find("Scroll View/RightTabBtns");
    }

    #endregion
    #region 成员方法 
    public override void Awake()
    {
        base.Awake();

        InitVariables();
        InitInspector();

        Start();
    }
    void Start()
    {
        int idx = UIManager.GetCacheUIInfo();
        // Only the last two digits choose the tab. For example, a cached value of 102 gives 2. A
        // result below the first tab falls back to it.
        idx %= 100;
        if (idx < (int)ETreasureActivityTabType.AllPeopleTreasurePanel)
        {
            idx = (int)ETreasureActivityTabType.AllPeopleTreasurePanel;
        }


        SwitchTab(idx);
    }
    void CheckTabActive()
    {
        
    }

    protected override void InitRedPointFunc()
    {
        SetPageRedPoint((int)ETreasureActivityTabType.AllPeopleTreasurePanel, m_TreasureActivityData.CanShowAllPeopleTreasureRedPoint);
        SetPageRedPoint((int)ETreasureActivityTabType.TimeLimitedTreasurePanel, m_TreasureActivityData.CanShowTimeLimitedTreasureRedPoint);
        SetPageRedPoint((int)ETreasureActivityTabType.TreasureHunterPanel, m_TreasureActivityData.CanShowTreasureHunterRedPoint);
    }
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePageRedPoint);
    }
    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePageRedPoint);
    }
    protected override bool CanShowPage(int nId)
    {
        // Pages with a negative id are always shown. Other ids must exist in Tab_FunctionBase and
        // have their function-open bit set for the player.
        if (nId < 0) return true;
        var table = DataInstance<Tab_FunctionBase>.Instance.GetDataById(nId);
        if (table == null) return false;
        return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, table.ID);
    }
    void AskTreasureActivityMsg()
    {
        CG_TreasureHunt_Ask cg = new CG_TreasureHunt_Ask();
        cg.Action = (int)CSMsgType.CS_MSGTYPE_TREASUREHUNT;
        NetworkSystem.Instance.SendMessage(cg);
    }
    void SwitchTab(int nId)         //页签的切换通过程序去操作按钮事件
    {
        // CheckTabActive has an empty body, so SetPanel does all the switching.
        CheckTabActive();
        SetPanel(nId);
    }
    private void UpdatePageRedPoint()
    {
        // Every activity update event recomputes all tab red points through the functions set in
        // InitRedPointFunc.
        RefreshRedPoint();
    }
    #endregion
    #region 按钮事件处理
    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(EUIID.UI_TreasureActivity);
    }
    /// <summary>
    /// Each tab button plays the tab sound and then switches to its page through SetPanel.
    /// </summary>
    public void SwitchAllPeople()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int)ETreasureActivityTabType.AllPeopleTreasurePanel);
    }
    public void SwitchTimeLimited()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int)ETreasureActivityTabType.TimeLimitedTreasurePanel);
    }
    public void SwitchTreasureHunter()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int)ETreasureActivityTabType.TreasureHunterPanel);
    }


    #endregion

    #region 事件方法
    #endregion
}
