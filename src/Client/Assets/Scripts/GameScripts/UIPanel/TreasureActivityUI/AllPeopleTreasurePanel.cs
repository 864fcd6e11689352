/*
 * Shows the list of treasure-hunt missions for the all-people activity, with a countdown to the
 * activity's end. Awake sets up state and widget references, registers for refresh events and
 * fills the list at once. Each fill copies the mission list from TreasureActivityData into rows
 * that are reused or cloned under the grid. Every row is named with its mission Id. The Get and Go
 * button handlers read that name back to look up the mission, then ask the server for a reward or
 * open the mission's UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;

public partial class AllPeopleTreasurePanel : ComponentBase
{
    private GameObject m_ItemPanel;
    private UIScrollView m_ItemSV;
    private UIGrid m_ItemGrid;
    private GameObject m_ItemUnit;
    private GameObject m_SquareItem;
    private UILabel m_TimeLabel;
    /// <summary>
    /// Checked after each fill to decide whether the grid is re-laid out and the scroll view reset.
    /// </summary>
    bool m_IsFirst;

    private List<WELTATROBonusStatus> m_ShowList;
    private int m_ItemShowType;

    /// <summary>
    /// Last seconds component of the remaining time. The countdown label is rewritten only when
    /// this changes. -1 forces the first write.
    /// </summary>
    int nTime1;

    #region 数据来源 
    private TreasureActivityData m_TreasureActivityData { get { return GameManager.gameManager.PlayerDataPool.TreasureActivityData; } }
    #endregion

    #region 成员方法 
    void InitVariables()
    {
        CreateUpdateTimer(UpdateTimerType.OneThousand);
        m_IsFirst = true;

        m_ShowList = new List<WELTATROBonusStatus>();
        // Show-type bit index used by every reward icon drawn in SetItemUnitInfo.
        m_ItemShowType = Utils.GetBitNumOfItemShowTypeList((int)Utils.EItemShowType.SystemActivity);

        nTime1 = -1;
    }
    void InitInspector()
    {
        AttributeList attr = GetAttrList();
        List<GameObject> lstGameObj = attr.m_lstGameObj;

        m_ItemPanel = lstGameObj[(int)EnumGameObject.ItemPanel];
        m_ItemSV = lstGameObj[(int)EnumGameObject.ItemSV].GetComponent<UIScrollView>();
        m_ItemGrid = lstGameObj[(int)EnumGameObject.ItemGrid].GetComponent<UIGrid>();
        m_ItemUnit = lstGameObj[(int)EnumGameObject.ItemUnit];
        m_SquareItem = lstGameObj[(int)EnumGameObject.SquareItem];
        m_TimeLabel = lstGameObj[(int)EnumGameObject.TimeLabel].GetComponent<UILabel>();

    }
    public override void Awake()
    {
        InitVariables();
        InitInspector();

        // OnEnable and Start are called by hand, so the event handlers are registered and the list
        // is filled while Awake is still running.
        OnEnable();
        Start();
    }
    void Start()
    {
        OnShow();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePanelInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAllPeopleTreasurePanel, UpdatePanelInfo);
    }
    public override void Update()
    {
        UpdateCountDown();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePanelInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAllPeopleTreasurePanel, UpdatePanelInfo);
    }
    void Dispose()
    {

    }
    public override void OnDestroy()
    {
        Dispose();
        // Calling OnDisable here removes the two event handlers, so a destroyed panel no longer
        // receives refresh events.
        OnDisable();
    }
    public void OnShow()
    {
        SetItemList();
    }
    public void OnHide()
    {

    }
    void SetItemList()
    {
        m_ShowList.Clear();
        // Copies the data pool's list, so later changes to that list do not affect the rows until
        // the next refresh event.
        m_ShowList.AddRange(m_TreasureActivityData.GetMissionList());
        FillListInfo(m_ShowList);
    }
    void FillListInfo(List<WELTATROBonusStatus> vList)
    {
        // Row i reuses grid child i when it exists and clones m_ItemUnit otherwise. For example, 5
        // missions with 3 existing children reuse 3 rows and clone 2.
        int idx = 0;

        for (int i = 0; i < vList.Count; ++i)
        {
            WELTATROBonusStatus tUnit = vList[i];
            GameObject tGo = null;
            if (idx < m_ItemGrid.transform.childCount)
            {
                tGo = m_ItemGrid.transform.GetChild(idx).gameObject;
            }
            if (tGo == null)
            {
                tGo = GameObject.Instantiate(m_ItemUnit, m_ItemGrid.transform);
            }
            tGo.SetActive(true);
            // The Id in the row name is how the click handlers find this mission later.
            tGo.name = tUnit.Id.ToString();
            SetItemUnitInfo(tGo.transform, tUnit);
            idx++;
        }

        // Rows left over from a longer earlier list are hidden and named "-1". A click handler
        // that parses that name stops at its index < 0 check.
        for (int i = idx; i < m_ItemGrid.transform.childCount; ++i)
        {
            Transform trans = m_ItemGrid.transform.GetChild(i);
            trans.gameObject.SetActive(false);
            trans.name = "-1";
        }
        if (m_IsFirst)
        {
            m_ItemGrid.Reposition();
            m_ItemSV.ResetPosition();
        }
    }
    void SetItemUnitInfo(Transform trans, WELTATROBonusStatus vUnit)
    {
        if (vUnit == null)
        {
            return;
        }
        Tab_TreasureHuntMissions data = DataInstance<Tab_TreasureHuntMissions>.Instance.GetDataById(vUnit.Id);
        if (data == null)
        {
            return;
        }
        Transform tf;
        UILabel lab = null;
        tf = trans.Find("Name");
        if (tf != null)
        {
            lab = tf.GetComponent<UILabel>();
            UIManager.SetLabel(lab, data.Name);
        }
        tf = trans.Find("Condition");
        if (tf != null)
        {
            lab = tf.GetComponent<UILabel>();
            // Recharge and VGAMEONE missions show their text as it is. Every other type has
            // Progress and Target put into the dictionary string.
            if (data.LogicType == (int)TreasureLogicType.TLT_RECHARGE || data.LogicType == (int)TreasureLogicType.TLT_VGAMEONE)
            {
                UIManager.SetLabel(lab, StrDictionary.GetClientDictionaryString(data.StrId));
            }
            else
            {
                UIManager.SetLabel(lab, StrDictionary.GetClientDictionaryString(data.StrId, vUnit.Progress, vUnit.Target));
            }
        }
        tf = trans.Find("Grid");
        if (tf != null)
        {
            GameObject tGo = null;
            // The reward slot keeps one item control. The first child is reused, and the prefab is
            // cloned only when the grid is empty.
            if (tf.childCount > 0)
            {
                tGo = tf.GetChild(0).gameObject;
            }
            else
            {
                tGo = GameObject.Instantiate(m_SquareItem, tf);
            }
            UIItemCtrl tc = this.CheckAndAddComp<UIItemCtrl>(tGo);
            CItem tItem = tc.Item;
            if (tItem == null)
            {
                tItem = new CItem();
            }
            // The CItem already held by the control is cleared and refilled, so no new one is made
            // on each refresh.
            tItem.CleanUp();
            tItem.ItemId = data.RewardItem;
            tItem.ItemCount = data.RewardCount;
            tc.ChangeItem(tItem, m_ItemShowType);
			tc.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        tf = trans.Find("Get");
        if (tf != null)
        {
            // Each status shows its own widget: MS_COMPLETE shows the "Get" marker, MS_FINISHED
            // shows the claim button and MS_UNFINISH shows the go button.
            tf.gameObject.SetActive(vUnit.Status == (int)MissionState.MS_COMPLETE);
        }
        tf = trans.Find("GetBtn");
        if (tf != null)
        {
            if (vUnit.Status == (int)MissionState.MS_FINISHED)
            {
                tf.gameObject.SetActive(true);
                // The handler is assigned with = rather than added, so a reused row never has more
                // than one handler.
                UIEventListener.Get(tf.gameObject).onClick = OnGetBtnClick;
            }
            else
            {
                tf.gameObject.SetActive(false);
            }
        }
        tf = trans.Find("GoBtn");
        if (tf != null)
        {
            if (vUnit.Status == (int)MissionState.MS_UNFINISH)
            {
                tf.gameObject.SetActive(true);
                UIEventListener.Get(tf.gameObject).onClick = OnGoBtnClick;
            }
            else
            {
                tf.gameObject.SetActive(false);
            }
        }
    }
    void UpdateCountDown() //更新倒计时
    {
        var endTimec = GameManager.gameManager.ServerCfg.TreasureHuntEndTime;        
        var nowTime = ServerTimeHelper.GetCurDateTime();

        // Format example: 1 day 3 h 20 min left shows days and hours. 3 h 20 min shows hours and
        // minutes. 20 min shows minutes only. Under a minute shows 0 minutes.
        if (nowTime < endTimec)
        {
            TimeSpan ts = endTimec - nowTime;
            if (nTime1 != ts.Seconds)
            {
                nTime1 = ts.Seconds;
                if (ts.Days != 0)
                {
                    m_TimeLabel.text = ts.Days.ToString() + Utils.Day + ts.Hours.ToString() + Utils.Hour;
                }
                else if (ts.Hours != 0)
                {
                    m_TimeLabel.text = ts.Hours.ToString() + Utils.Hour + ts.Minutes.ToString() + Utils.Minute;
                }
                else
                {
                    m_TimeLabel.text = ts.Minutes.ToString() + Utils.Minute;
                }
            }
        }
        else
        {
            // After the end time, this fixed string is written again on every call, because the
            // seconds check only applies before the end.
            m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }
    void UpdatePanelInfo()
    {
        SetItemList();
    }
    void OnGetBtnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int index = -1;
        // The parent of the button is the row, and its name holds the mission Id written by
        // FillListInfo.
        if (!int.TryParse(vGo.transform.parent.name, out index)) return;
        if (index < 0) return;
        WELTATROBonusStatus tUnit = m_TreasureActivityData.GetMissionUnit(index);
        if (tUnit == null) return;
        Tab_TreasureHuntMissions data = DataInstance<Tab_TreasureHuntMissions>.Instance.GetDataById(tUnit.Id);
        if (data == null) { return; }

        CG_TreasureHunt_Ask cg = new CG_TreasureHunt_Ask();
        cg.Action = (int)CSMsgType.CS_MSGTYPE_TREASUREMISSIONREWARD;
        // The Id parsed from the row name is the request parameter.
        cg.Param = index;
        NetworkSystem.Instance.SendMessage(cg);
    }
    void OnGoBtnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int index = -1;
        if (!int.TryParse(vGo.transform.parent.name, out index)) return;
        if (index < 0) return;
        WELTATROBonusStatus tUnit = m_TreasureActivityData.GetMissionUnit(index);
        if (tUnit == null) return;
        Tab_TreasureHuntMissions data = DataInstance<Tab_TreasureHuntMissions>.Instance.GetDataById(tUnit.Id);
        // A negative UIInfoId means the mission has no UI to open.
        if (data == null || data.UIInfoId < 0) { return; }
        UIManager.ShowUI(data.UIInfoId);
    }
    #endregion
}
