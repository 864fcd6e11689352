/*
 * Drives a limited-time gift purchase panel. Awake binds the widgets from the attribute list and
 * hooks up three buttons. It then builds the gift item grid from the gift row named by the server
 * config and starts an update timer that keeps the countdown label current. SetUI runs again
 * whenever Event_UpdateIapGiftUI fires: the handler is registered in OnEnable and removed in
 * OnDisable and OnDestroy. The buy-all button's state and its click path both find their RMB row
 * through the same client config row, and both call HasBuyAll first. VIPTaskItem shows one task of
 * a VIP stage and, on click, either opens the task's UI or sends a claim request.
 */
using System;
using UnityEngine;

public class SDirPurchaseLogic : ComponentBase
{
    private Shark.Tab_IapGift m_Tab_IapGift;
    private Shark.Tab_IapGiftUI m_Tab_IapGiftUI;
    private UIButton m_CloseBtn;
    private UISprite m_TitleSpr;
    private UISprite m_LeftTitleSpr;
    private UIButton m_TipsBtn;
    private UILabel m_TimeLab;
    private UIGrid m_Grid;
    private GameObject m_IapGiftItemObj;
    private int IapGiftId;
    /// <summary>
    /// Seconds component of the countdown last written to the label. It starts at 0, so if the
    /// first span has 0 seconds the label is not written until the second changes.
    /// </summary>
    private int m_lastSecond = 0;
    private UIButton m_BuyAllBtn;
    /// <summary>
    /// Count of grid items shown by the last SetUI. The loop also uses it as the child index for
    /// the next item.
    /// </summary>
    private int m_AwardCount = 0;

    #region MonoBehaviour callbacks
    /// <summary>
    /// InitVariables must run before SetUI, because SetUI uses m_Grid, the title sprites and the
    /// buy-all button. OnEnable is called directly so the refresh event is registered from the
    /// start.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        SetUI();
        OnEnable();

        // 创建一个更新计时器
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void Update()
    {
        // Recomputes the countdown on every call. The label text is rebuilt only when the seconds
        // value differs from the cached one.
        UpdateEndTime();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateIapGiftUI, SetUI);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateIapGiftUI, SetUI);
    }

    public override void OnDestroy()
    {
        // Unregisters the handler so the event manager no longer calls SetUI on a destroyed
        // component.
        OnDisable();
    }

    #endregion
    /// <summary>
    /// 初始化成员变量
    /// </summary>
    private void InitVariables()
    {
        // Slots 0 to 7 must match the prefab's attribute list order. A reordered list would bind
        // components of the wrong type or fail in GetComponent.
        AttributeList List = GetAttrList();
        m_CloseBtn = List.m_lstGameObj[0].GetComponent<UIButton>();
        m_TitleSpr = List.m_lstGameObj[1].GetComponent<UISprite>();
        m_LeftTitleSpr = List.m_lstGameObj[2].GetComponent<UISprite>();
        m_TipsBtn = List.m_lstGameObj[3].GetComponent<UIButton>();
        m_TimeLab = List.m_lstGameObj[4].GetComponent<UILabel>();
        m_Grid = List.m_lstGameObj[5].GetComponent<UIGrid>();
        m_IapGiftItemObj = List.m_lstGameObj[6];
        m_BuyAllBtn = List.m_lstGameObj[7].GetComponent<UIButton>();

        m_CloseBtn.onClick.Add(new EventDelegate(CloseBtnOnClick));
        m_TipsBtn.onClick.Add(new EventDelegate(TipsBtnOnClick));
        m_BuyAllBtn.onClick.Add(new EventDelegate(BuyAllBtnOnClick));
    }

    /// <summary>
    /// 帮助按钮点击事件
    /// </summary>
    private void TipsBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_HELP_ON_CLICK, 1.0f);
        // The help text comes from the UI row, so the tip is skipped until SetUI has found one.
        if (m_Tab_IapGiftUI == null)
        {
            return;
        }

        string DesStr = StrDictionary.GetClientDictionaryString(3201002);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(m_Tab_IapGiftUI.Help), DesStr, NGUIText.Alignment.Left);
    }

    /// <summary>
    /// 关闭按钮点击事件
    /// </summary>
    private void CloseBtnOnClick()
    {
        UIManager.CloseUI(854);
    }

    /// <summary>
    /// 初始化观察者显示的数据
    /// </summary>
    private void InitInspector()
    {
    }

    /// <summary>
    /// 设置显示
    /// </summary>
    public void SetUI()
    {
        // The gift id is reread on every call, so an event-driven refresh picks up a new id from
        // the server config.
        IapGiftId = GameManager.gameManager.ServerCfg.NewIapGiftId;

        m_Tab_IapGift = Shark.DataInstance<Shark.Tab_IapGift>.Instance.GetDataById(IapGiftId);
        if (m_Tab_IapGift != null)
        {
            // The UI row is looked up by the gift row's IapId. When the gift row is missing,
            // m_Tab_IapGiftUI keeps whatever value it had before.
            m_Tab_IapGiftUI = Shark.DataInstance<Shark.Tab_IapGiftUI>.Instance.GetDataById(m_Tab_IapGift.IapId);

            UIManager.SetSprite(m_TitleSpr, m_Tab_IapGiftUI.PicTitle);
            UIManager.SetSprite(m_LeftTitleSpr, m_Tab_IapGiftUI.PicSlogan);
        }
        // Runs after m_Tab_IapGift is assigned, because HasBuyAll reads that field.
        SetBuyAllState();

        m_AwardCount = 0;
        GameObject objItem = null;
        if (m_Tab_IapGift != null)
        {
            // Only entries greater than 0 produce items, and indices stay compact. For example,
            // RmbIdList {5, -1, 7} fills children 0 and 1, and the item for 7 receives index 1.
            for (int i = 0; i < m_Tab_IapGift.RmbIdList.Count; ++i)
            {
                if (m_Tab_IapGift.RmbIdList[i] > 0)
                {
                    objItem = UITool.GetOrCreateGo(m_AwardCount, m_Grid.transform, m_IapGiftItemObj);
                    this.CheckAndAddComp<IapGiftUIItemLogic>(objItem, true, null).SetUI(m_Tab_IapGift, m_Tab_IapGiftUI, m_AwardCount, true);
                    ++m_AwardCount;
                }
            }
        }
        // Deactivates grid children from m_AwardCount onward, so items left over from an earlier,
        // longer list are hidden.
        UITool.SetChildActiveFalse(m_AwardCount, m_Grid.transform);

        // Lays the grid out again after children were added or hidden.
        m_Grid.Reposition();
    }

    /// <summary>
    /// 判断是否已经购买一键满级
    /// </summary>
    private bool HasBuyAll()
    {
        if (m_Tab_IapGift == null)
        {
            return false;
        }

        Shark.Tab_RMB curTabRMB = null;
        Shark.Tab_IapGiftReward curTabIapGiftReward = null;
        for (int i = 0; i < m_Tab_IapGift.RmbIdList.Count; ++i)
        {
            // Only -1 is skipped here, while SetUI skips every value of 0 or below.
            if (m_Tab_IapGift.RmbIdList[i] != -1)
            {
                curTabIapGiftReward = Shark.DataInstance<Shark.Tab_IapGiftReward>.Instance.GetDataById(m_Tab_IapGift.RmbIdList[i]);
                if (curTabIapGiftReward != null)
                {
                    curTabRMB = Shark.DataInstance<Shark.Tab_RMB>.Instance.GetDataById(curTabIapGiftReward.RmbId);
                    // The lower two digits of the mission value are read as a count. For example,
                    // 1905 % 100 = 5, and with LimitValue 5 this returns true. Any single reward
                    // reaching its limit counts as bought.
                    if (curTabRMB != null && GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)curTabRMB.MDId) % 100 >= curTabIapGiftReward.LimitValue)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 设置满级按钮
    /// </summary>
    private void SetBuyAllState()
    {
        int onceKeyRMBId = -1;
        Shark.Tab_ClientConfig cfg = Shark.DataInstance<Shark.Tab_ClientConfig>.Instance.GetDataById(16600);
        if (cfg != null)
        {
            onceKeyRMBId = cfg.Param;
        }

        int realRmbCount = 0;
        Shark.Tab_RMB tabRMB = Shark.DataInstance<Shark.Tab_RMB>.Instance.GetDataById(onceKeyRMBId);
        if (tabRMB != null)
        {
            // Only the last digit of the mission value is used. For example, 1903 % 10 = 3.
            realRmbCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)tabRMB.MDId) % 10;
        }

        // HasBuyAll is checked before the RMB limit, so its label wins when both conditions hold.
        if (HasBuyAll())
        {
            m_BuyAllBtn.isEnabled = false;
            m_BuyAllBtn.transform.Find("Price").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(60000012);
            return;
        }

        // The button is disabled once the one-key purchase count reaches the row's LimitValue.
        if (realRmbCount >= tabRMB.LimitValue)
        {
            m_BuyAllBtn.isEnabled = false;
            m_BuyAllBtn.transform.Find("Price").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(60000011);
            return;
        }

        // Enabled only when neither the per-item check nor the one-key limit blocks the purchase.
        m_BuyAllBtn.isEnabled = true;
        m_BuyAllBtn.transform.Find("Price").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(60000012);
    }

    /// <summary>
    /// 更新时间
    /// </summary>
    private void UpdateEndTime()
    {
        // Time left is the configured end time minus the current server time.
        TimeSpan span = GameManager.gameManager.ServerCfg.NewIapGiftEndTime - ServerTimeHelper.GetCurDateTime();

        if (m_lastSecond != span.Seconds)
        {
            string strTemp = string.Empty;
            // Shows the largest nonzero unit and every smaller unit. For example, 0 days 2 hours 0
            // minutes 5 seconds gives "2" Hour "0" Minute "5" Second, and the zero minutes are
            // still printed.
            if (span.Days != 0)
            {
                strTemp = span.Days.ToString() + Utils.Day + span.Hours.ToString() + Utils.Hour + span.Minutes.ToString() + Utils.Minute + span.Seconds.ToString() + Utils.Second;
            }
            else if (span.Hours != 0)
            {
                strTemp = span.Hours.ToString() + Utils.Hour + span.Minutes.ToString() + Utils.Minute + span.Seconds.ToString() + Utils.Second;
            }
            else if (span.Minutes != 0)
            {
                strTemp = span.Minutes.ToString() + Utils.Minute + span.Seconds.ToString() + Utils.Second;
            }
            else
            {
                strTemp = span.Seconds.ToString() + Utils.Second;
            }

            // The unit string is formatted into a dictionary template before it is shown.
            m_TimeLab.text = StrDictionary.GetClientDictionaryString(3201004, strTemp);
            m_lastSecond = span.Seconds;
        }
    }

    /// <summary>
    /// 一键满级按钮点击事件
    /// </summary>
    private void BuyAllBtnOnClick()
    {
        int onceKeyRMBId = -1;
        Shark.Tab_ClientConfig cfg = Shark.DataInstance<Shark.Tab_ClientConfig>.Instance.GetDataById(16600);
        if (cfg != null)
        {
            onceKeyRMBId = cfg.Param;
        }

        PlayerData pData = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        Shark.Tab_RMB curTabRMB = Shark.DataInstance<Shark.Tab_RMB>.Instance.GetDataById(onceKeyRMBId);
        if (curTabRMB == null)
        {
            // Logs the config row's id, or -1 when that row is missing.
            Debug.LogErrorFormat("the Tab_RMB is null,  the rmbid is{0} and the ClientConfig'ID is {1}", onceKeyRMBId, cfg != null ? cfg.Id : -1);
            return;
        }

        // Returns silently when a per-item purchase has already reached its limit. The button
        // state shows this case.
        if (HasBuyAll())
        {
            return;
        }
        // Level, VIP and refresh-window limits are checked before payment starts.
        if (!CanBuyItemByRefresh(curTabRMB))
        {
            MessageTipManager.ShowTips(3201005);
            return;
        }

        // Price string is 1 when a ShopId is set, otherwise Price / 10 with integer division. For
        // example, 648 gives 64. The full Price is still passed separately.
        int price = curTabRMB.ShopId > 0 ? 1 : curTabRMB.Price / 10;
        Utils.Pay(curTabRMB.Name,
                    curTabRMB.ID,
                    1,
                    curTabRMB.Price,
                    curTabRMB.Name,
                    pData.Money.GetMoney_YuanBao(),
                    ObjManager.Instance.MainPlayer.GUID.ToString(),
                    pData.MainPlayerBaseAttr.Level,
                    pData.MainPlayerBaseAttr.RoleName,
                    loginData.AccData.m_nServerId.ToString(),
                    loginData.AccData.m_strServerName,
                    pData.VipLvl.ToString(),
                    curTabRMB.PlatformProductId, curTabRMB.ShopId, price.ToString(),
                    false);
    }

    /// <summary>
    /// 判断购买时候满足刷新
    /// </summary>
    private bool CanBuyItemByRefresh(Shark.Tab_RMB vCurRMB)
    {
        // Level and VIP gates come first and reject the purchase before any mission data is read.
        if (vCurRMB.BuyLevelLimit > GameManager.Instance.PlayerDataPool.AttrData.Level)
        {
            return false;
        }
        if (vCurRMB.BuyVipLimit > GameManager.gameManager.PlayerDataPool.VipLvl)
        {
            return false;
        }

        bool bCanBuy = true;
        int missionValue = -1;
        int missionRefreshValue = -1;
        // For the Daily, Weekly and Month types, the mission value packs a period stamp in value /
        // 100 and a count in value % 100. A purchase is blocked only when the stored stamp equals
        // what CheckRefreshTime returns for it and the count has reached LimitValue. For example,
        // 123405 gives stamp 1234 and count 5: with a result of 1234 and limit 5 it is blocked,
        // with 1235 it is allowed.
        switch (vCurRMB.RefreshType)
        {
            case (int)Shark.ERefreshType.Daily:
                {
                    // A type with limits but no mission data id cannot be bought.
                    if (vCurRMB.MDId < 0)
                    {
                        bCanBuy = false;
                        break;
                    }
                    missionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)vCurRMB.MDId);
                    missionRefreshValue = Shark.TimeCheckHelp.CheckRefreshTime(missionValue / 100, Shark.ERefreshType.Daily);
                    if ((missionValue / 100 == missionRefreshValue) && (missionValue % 100 >= vCurRMB.LimitValue))
                    {
                        bCanBuy = false;
                    }
                    break;
                }
            case (int)Shark.ERefreshType.Weekly:
                {
                    if (vCurRMB.MDId < 0)
                    {
                        bCanBuy = false;
                        break;
                    }
                    missionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)vCurRMB.MDId);
                    missionRefreshValue = Shark.TimeCheckHelp.CheckRefreshTime(missionValue / 100, Shark.ERefreshType.Weekly);
                    if ((missionValue / 100 == missionRefreshValue) && (missionValue % 100 >= vCurRMB.LimitValue))
                    {
                        bCanBuy = false;
                    }
                    break;
                }
            case (int)Shark.ERefreshType.Month:
                {
                    if (vCurRMB.MDId < 0)
                    {
                        bCanBuy = false;
                        break;
                    }
                    missionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)vCurRMB.MDId);
                    missionRefreshValue = Shark.TimeCheckHelp.CheckRefreshTime(missionValue / 100, Shark.ERefreshType.Month);
                    if ((missionValue / 100 == missionRefreshValue) && (missionValue % 100 >= vCurRMB.LimitValue))
                    {
                        bCanBuy = false;
                    }
                    break;
                }
            case (int)Shark.ERefreshType.Never:
                {
                    if (vCurRMB.MDId < 0)
                    {
                        bCanBuy = false;
                        break;
                    }
                    missionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)vCurRMB.MDId);
                    // Never compares the whole mission value against the limit, with no stamp or
                    // count split.
                    if (missionValue >= vCurRMB.LimitValue)
                    {
                        bCanBuy = false;
                    }
                    break;
                }
            // OnlyBonus, SaveMoney and unknown types are allowed once the level and VIP gates
            // pass.
            case (int)Shark.ERefreshType.OnlyBonus:
                {
                    break;
                }
            case (int)Shark.ERefreshType.SaveMoney:
                {
                    break;
                }
            default:
                break;
        }
        return bCanBuy;
    }
}


/// <summary>
///  VIP特权任务项
/// </summary>
public class VIPTaskItem : ComponentBase
{
    public GameObject m_Item;
    public GameObject m_RedPoint;
    public GameObject m_Finish;
    public UILabel m_TaskName;
    public UILabel m_TaskProgress;
    public UILabel m_TaskDesc;

    private Shark.Tab_VipHaoLi m_TabVipHaoLiData;
    int m_StageIndex = 0;
    int m_TaskIndex = 0;

    /// <summary>
    /// Binds objects and labels from the two attribute lists by position. Clicks on the item's own
    /// GameObject are routed to OnClick.
    /// </summary>
    void InitInspector()
    {
        AttributeList attr = GetAttrList();
        m_Item = attr.m_lstGameObj[0];
        m_RedPoint = attr.m_lstGameObj[1];
        m_Finish = attr.m_lstGameObj[2];
        m_TaskName = attr.m_lstLabel[0];
        m_TaskProgress = attr.m_lstLabel[1];
        m_TaskDesc = attr.m_lstLabel[2];

        UIEventListener.Get(this.gameObject).onClick = OnClick;
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    public override void OnEnable()
    {
    }

    /// <summary>
    /// stageIndex is 1-based, because it indexes player data as stageIndex - 1. taskIndex indexes
    /// the row's reward, task, UI and param lists as well as the player's task list for that stage.
    /// </summary>
    public void Init(Shark.Tab_VipHaoLi vTab, int stageIndex, int taskIndex)
    {
        m_TabVipHaoLiData = vTab;
        m_StageIndex = stageIndex;
        m_TaskIndex = taskIndex;

        Games.Item.CItem itemData = new Games.Item.CItem();
        itemData.ItemId = m_TabVipHaoLiData.RewardIDList[taskIndex];
        itemData.ItemCount = m_TabVipHaoLiData.RewardNumberList[taskIndex];
        UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_Item, true, null);
        itemCtrl.ChangeItem(itemData, Utils.GetBitNumOfItemShowTypeList(17003));
        itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        Shark.WELTATROVipHaoliTaskUnit taskData = GameManager.gameManager.PlayerDataPool.VipHaoliData.Data[m_StageIndex - 1].TaskList[m_TaskIndex];
        // Status 1 shows the red point and status 2 the finished mark. Both show 1/1 progress,
        // while status 0 shows 0/1 in red.
        m_RedPoint.SetActive(taskData.Status == 1);
        m_Finish.SetActive(taskData.Status == 2);
        // The name's string id is offset by the task index. For example, index 2 gives 1662015.
        m_TaskName.text =  StrDictionary.GetClientDictionaryString(1662013 + taskIndex);
        m_TaskDesc.text = m_TabVipHaoLiData.TaskList[m_TaskIndex];
        m_TaskProgress.text = taskData.Status == 0 ? "[F64D4D](0/1)" : "[16C326](1/1)";
    }

    /// <summary>
    /// Status is read fresh from player data rather than from Init, so a click reflects any update
    /// since the item was built.
    /// </summary>
    void OnClick(GameObject go)
    {
        Shark.WELTATROVipHaoliData data = GameManager.gameManager.PlayerDataPool.VipHaoliData;
        if (data.Data[m_StageIndex - 1].TaskList[m_TaskIndex].Status == 0)
        {
            int uiInfoId = m_TabVipHaoLiData.UiInfoIdList[m_TaskIndex];
            int paramId = m_TabVipHaoLiData.ParamIdList[m_TaskIndex];
            // Navigation happens only for a positive UI id. A param above -1 is cached for that
            // UI, and the tab-select event fires with paramId once the UI is shown, even when it
            // is -1.
            if (uiInfoId > 0)
            {
                if (paramId > -1)
                {
                    UIManager.AddCacheUIInfoToUI(uiInfoId, paramId);
                }
                UIManager.ShowUI(uiInfoId, (bSyncc, vParams) => 
                { 
                    CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, paramId); 
                });
            }
        }
        else if (data.Data[m_StageIndex - 1].TaskList[m_TaskIndex].Status == 1)
        {
            // A claimable task sends Action 2 with the task index. Status 2 and any other value do
            // nothing.
            Shark.CG_VipHaoli_Ask ask = new Shark.CG_VipHaoli_Ask();
            ask.Action = 2;
            ask.Param = m_TaskIndex;
            Shark.NetworkSystem.Instance.SendMessage(ask);
        }
    }
}
