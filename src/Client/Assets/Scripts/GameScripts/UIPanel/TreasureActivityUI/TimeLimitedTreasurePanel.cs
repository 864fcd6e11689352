/*
 * Shows the goods of the limited-time treasure shop, with a countdown to the activity's end. Awake
 * sets up state and widgets, registers for refresh events and fills the list from
 * TreasureActivityData.GetShopList. Rows under the grid are reused or cloned and named with the
 * item Id. Each row shows the name, discount, reward icon, old and current price with a currency
 * icon, and sold/limit count. The buy handler parses the row name back into an Id, looks up the
 * shop entry and its table row, and checks coin balances for coin-priced goods before sending a
 * buy request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;

public partial class TimeLimitedTreasurePanel : ComponentBase
{
    private GameObject m_ItemPanel;
    private UIScrollView m_ItemSV;
    private UIGrid m_ItemGrid;
    private GameObject m_ItemUnit;
    private GameObject m_SquareItem;
    private UILabel m_TimeLabel;
    /// <summary>
    /// Cleared after the first fill, so later refreshes keep the current scroll position.
    /// </summary>
    bool m_IsFirst;

    private List<WELTATROShopStatus> m_ShowList;
    private int m_ItemShowType;
    /// <summary>
    /// Last seconds component shown. The label is rewritten only when this changes. -1 forces the
    /// first write.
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

        m_ShowList = new List<WELTATROShopStatus>();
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

        // OnEnable and Start are called by hand, so events are registered and the shop list is
        // filled inside Awake.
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
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTimeLimitedTreasurePanel, UpdatePanelInfo);
    }
    public override void Update()
    {
        UpdateCountDown();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePanelInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTimeLimitedTreasurePanel, UpdatePanelInfo);
    }
    void Dispose()
    {

    }
    public override void OnDestroy()
    {
        Dispose();
        // Removes the event handlers so a destroyed panel no longer refreshes.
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
        m_ShowList.AddRange(m_TreasureActivityData.GetShopList());
        FillListInfo(m_ShowList);
    }
    void FillListInfo(List<WELTATROShopStatus> vList)
    {
        int idx = 0;
        // Row i reuses grid child i or clones m_ItemUnit. For example, 2 goods with 4 existing
        // rows fill 2 rows, and the loop below hides the other 2.
        for (int i = 0; i < vList.Count; ++i)
        {
            WELTATROShopStatus tUnit = vList[i];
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
            // OnBuyBtnClick reads this Id back from the row name.
            tGo.name = tUnit.Id.ToString();
            SetItemUnitInfo(tGo.transform, tUnit);
            idx++;
        }

        // Leftover rows are hidden and named "-1". A click on them fails the index < 0 check.
        for (int i = idx; i < m_ItemGrid.transform.childCount; ++i)
        {
            Transform trans = m_ItemGrid.transform.GetChild(i);
            trans.gameObject.SetActive(false);
            trans.name = "-1";
        }
        if (m_IsFirst)
        {
            // Set to false before re-layout, so the grid and scroll view are reset only on the
            // first fill.
            m_IsFirst = false;
            m_ItemGrid.Reposition();
            m_ItemSV.ResetPosition();
        }
    }
    void SetItemUnitInfo(Transform trans, WELTATROShopStatus vUnit)
    {
        if (vUnit == null)
        {
            return;
        }
        Tab_TreasureHuntShopItem data = DataInstance<Tab_TreasureHuntShopItem>.Instance.GetDataById(vUnit.Id);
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
            UIManager.SetLabel(lab, data.GiftName);
        }

        tf = trans.Find("Discount");
        if (tf != null)
        {
            lab = tf.GetComponent<UILabel>();
            // Outside Chinese, the discount is turned into a percent off: Discount 8 gives (10 -
            // 8) + "0%" = "20%". Chinese text shows the Discount value directly.
            if (Utils.IsNotChinese())
            {
                UIManager.SetLabel(lab, StrDictionary.GetClientDictionaryString(2010012, (10 - data.Discount).ToString() + "0%"));
            }
            else
            {
                UIManager.SetLabel(lab, StrDictionary.GetClientDictionaryString(2010012, data.Discount));
            }

        }
        tf = trans.Find("Grid");
        if (tf != null)
        {
            // The first child of the slot is reused, and the prefab is cloned only when the slot
            // is empty.
            GameObject tGo = null;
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
            // The control's existing CItem is cleared and refilled instead of being created again.
            tItem.CleanUp();
            tItem.ItemId = data.ItemId;
            tItem.ItemCount = data.ItemNum;
            tc.ChangeItem(tItem, m_ItemShowType);
			tc.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        tf = trans.Find("Before");
        if (tf != null)
        {
            // The "Before" node expects the price label as child 0 and the currency sprite as
            // child 1.
            var tfsub = tf.GetChild(0);
            if (tfsub != null)
            {
                lab = tfsub.GetComponent<UILabel>();
                UIManager.SetLabel(lab, data.Price.ToString());
            }
            tfsub = tf.GetChild(1);
            if (tfsub != null)
            {
                var sp = tfsub.GetComponent<UISprite>();
                // The original price and the current price use the same currency icon from
                // MoneyType.
                UIManager.SetSprite(sp, Utils.GetMoneyIcon((MONEYTYPE)data.MoneyType));
            }
        }
        tf = trans.Find("Now");
        if (tf != null)
        {
            var tfsub = tf.GetChild(0);
            if (tfsub != null)
            {
                lab = tfsub.GetComponent<UILabel>();
                // CcurPrice is also the value the buy handler compares against the player's
                // balance.
                UIManager.SetLabel(lab, data.CcurPrice.ToString());
            }
            tfsub = tf.GetChild(1);
            if (tfsub != null)
            {
                var sp = tfsub.GetComponent<UISprite>();
                UIManager.SetSprite(sp, Utils.GetMoneyIcon((MONEYTYPE)data.MoneyType));
            }
        }
        tf = trans.Find("BuyBtn");
        if (tf != null)
        {
            tf.gameObject.SetActive(true);
            // Assigned with = so a reused row keeps exactly one handler.
            UIEventListener.Get(tf.gameObject).onClick = OnBuyBtnClick;
        }
        tf = trans.Find("Limited");
        if (tf != null)
        {
            lab = tf.GetComponent<UILabel>();
            // Shows sold against the limit, for example "3/5".
            UIManager.SetLabel(lab, vUnit.Sold.ToString() + "/" + data.LimitItemNum.ToString());
        }
    }
    void UpdateCountDown() //更新倒计时
    {
        var endTimec = GameManager.gameManager.ServerCfg.TreasureHuntEndTime;                
        var nowTime = ServerTimeHelper.GetCurDateTime();

        if (nowTime < endTimec)
        {
            TimeSpan ts = endTimec - nowTime;
            if (nTime1 != ts.Seconds)
            {
                nTime1 = ts.Seconds;
                // Format example: 2 days 5 h shows days and hours. 5 h 10 min shows hours and
                // minutes. Under an hour shows minutes only.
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
            // After the end time, this fixed string is written on every call.
            m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }
    void UpdatePanelInfo()
    {
        SetItemList();
    }
    void OnBuyBtnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int index = -1;
        if (!int.TryParse(vGo.transform.parent.name, out index)) return;
        if (index < 0) return;
        WELTATROShopStatus tUnit = m_TreasureActivityData.GetShopUnit(index);
        if (tUnit == null) return;
        Tab_TreasureHuntShopItem data = DataInstance<Tab_TreasureHuntShopItem>.Instance.GetDataById(tUnit.Id);
        if (data == null) { return; }
        // Only coin and flexible prices are checked on the client. Other currencies go straight to
        // the server.
        if (data.MoneyType == (int)MONEYTYPE.MONEY_COIN || data.MoneyType == (int)MONEYTYPE.MONEY_FLEXIBLE)//如果是金币
        {
            long tValue = -1;
            if (data.MoneyType == (int)MONEYTYPE.MONEY_COIN)
            {
                tValue = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.MONEY_COIN);
            }
            else if (data.MoneyType == (int)MONEYTYPE.MONEY_FLEXIBLE)
            {
                // A flexible price may be paid from both balances. For example, 30 flexible plus
                // 50 coin gives 80, which covers a price of 70.
                tValue = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.MONEY_FLEXIBLE) + GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.MONEY_COIN);
            }

            if (tValue < data.CcurPrice)     //如果金币小于物品价格
            {
                // When the balance is short, a tip panel opens and no request is sent.
                UIManager.ShowUI(EUIID.UI_TipBuyZuanShi);
            }
            else //如果金币大于物品价格
            {
                CG_TreasureHunt_Ask cg = new CG_TreasureHunt_Ask();
                cg.Action = (int)CSMsgType.CS_MSGTYPE_TREASUREBUYITEM;
                // The parameter is the Id parsed from the row name.
                cg.Param = index;
                NetworkSystem.Instance.SendMessage(cg);
            }
        }
        else//如果不是金币
        {
            CG_TreasureHunt_Ask cg = new CG_TreasureHunt_Ask();
            cg.Action = (int)CSMsgType.CS_MSGTYPE_TREASUREBUYITEM;
            cg.Param = index;
            NetworkSystem.Instance.SendMessage(cg);
        }        
    }
    #endregion    
}
