/*
 * Builds a self-contained panel set whose mission, card, bag, rank and recharge views are filled
 * once in Awake from fixed strings and data tables. Top-level buttons only toggle those panels on
 * and off. The only actions that reach other systems are the first mission row and the boss
 * button, which enter a world boss, and the recharge rows' buy buttons, which start a payment. Bag
 * slots, the rank list and most mission rows are placeholders. Money labels are refreshed on
 * creation and again on the two currency-change events.
 */
using Games.GlobeDefine;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class IOSTiShenLogic : ComponentBase
{
    private GameObject m_MissionPanel;
    private GameObject m_CardPanel;
    private GameObject m_BagPanel;
    private GameObject m_RankPanel;
    private GameObject m_RechargePanel;

    // 英雄列表
    UIScrollView m_CardScroll;
    UIGrid m_CardGrid;
    GameObject m_CardItem;

    //英雄信息
    private GameObject m_CardShowPanel;

    //背包
    UIScrollView m_BagScroll;
    UIGrid m_BagGrid;
    GameObject m_BagItem;

    private UISprite m_CardIconSprite;

    private UISprite m_QualitySpr1;
    private UISprite m_QualitySpr2;

    private UILabel m_nameLabel;

    private UILabel m_YuanBaoCountLb;
    private UILabel m_BangYuanCountLb;


    //显示目标挂点
    GameObject itemRoot01,itemRoot02, itemRoot03;
    /// <summary>
    /// Item-show bit count passed to every bag slot. It is computed before InitPanel because
    /// InitBagPanel reads it.
    /// </summary>
    int m_BitNum = 0;

    /// <summary>
    /// Order matters: the root nodes and m_BitNum must exist before InitPanel, InitInspec must bind
    /// the panels before they are hidden or filled, and registration comes last so UpdateMoneyCount
    /// never runs before its labels are bound.
    /// </summary>
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(this.gameObject);
        }

        m_BitNum = Utils.GetBitNumOfItemShowTypeList(19000);
        InitInspec();
        SetAllPanelFalse();
        InitPanel();
        // Registration is also done here, so the currency handlers are wired from Awake onward.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateYuanBao, UpdateMoneyCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBindYuanBao, UpdateMoneyCount);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateYuanBao, UpdateMoneyCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBindYuanBao, UpdateMoneyCount);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitInspec()
    {
        AttributeList attrList = GetAttrList();

        // Object slots 0–11 map to panels, scroll views, grids and item templates in this fixed
        // order. The prefab's AttributeList must keep the same order.
        m_MissionPanel = attrList.m_lstGameObj[0];
        m_CardPanel = attrList.m_lstGameObj[1];
        m_BagPanel = attrList.m_lstGameObj[2];
        m_RankPanel = attrList.m_lstGameObj[3];
        m_RechargePanel = attrList.m_lstGameObj[4];
        m_CardScroll = attrList.m_lstGameObj[5].GetComponent<UIScrollView>();
        m_CardGrid = attrList.m_lstGameObj[6].GetComponent<UIGrid>();
        m_CardItem = attrList.m_lstGameObj[7];
        m_CardShowPanel = attrList.m_lstGameObj[8];
        m_BagScroll = attrList.m_lstGameObj[9].GetComponent<UIScrollView>();
        m_BagGrid = attrList.m_lstGameObj[10].GetComponent<UIGrid>();
        m_BagItem = attrList.m_lstGameObj[11];

        m_YuanBaoCountLb = attrList.m_lstLabel[0];
        m_BangYuanCountLb = attrList.m_lstLabel[1];

        // Button slots 0–5 open panels or enter the boss, and slots 6–11 close the matching
        // panels. The no-argument CardBtnOnClick overload is picked here.
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(MissionBtnOnClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(CardBtnOnClick));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(BossBtnOnClick));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(BagBtnOnClick));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(RankBtnOnClick));
        attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(RechargeBtnOnClick));
        attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(CloseMissionBtnOnClick));
        attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(CloseCardBtnOnClick));
        attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(CloseBagBtnOnClick));
        attrList.m_lstUIButton[9].onClick.Add(new EventDelegate(CloseRankBtnOnClick));
        attrList.m_lstUIButton[10].onClick.Add(new EventDelegate(CloseRechargeBtnOnClick));
        attrList.m_lstUIButton[11].onClick.Add(new EventDelegate(CloseCardShowBtnOnClick));

        // The card-detail widgets are located by fixed child paths, so renaming those prefab nodes
        // breaks InitInfo.
        m_CardIconSprite = m_CardShowPanel.transform.Find("LeftInfo/CardParent/CardIcon").GetComponent<UISprite>();
        m_QualitySpr1 = m_CardShowPanel.transform.Find("LeftInfo/CardParent/QuanlityFrame_di").GetComponent<UISprite>();
        m_QualitySpr2 = m_CardShowPanel.transform.Find("LeftInfo/CardParent/QuanlityFrame_tou").GetComponent<UISprite>();
        m_nameLabel = m_CardShowPanel.transform.Find("LeftInfo/CardParent/NameLabel").GetComponent<UILabel>();
    }

    /// <summary>
    /// Every panel, including the card-detail view, starts hidden. Only the top buttons are visible
    /// after Awake.
    /// </summary>
    private void SetAllPanelFalse()
    {
        m_MissionPanel.gameObject.SetActive(false);
        m_CardPanel.gameObject.SetActive(false);
        m_BagPanel.gameObject.SetActive(false);
        m_RankPanel.gameObject.SetActive(false);
        m_RechargePanel.gameObject.SetActive(false);
        m_CardShowPanel.gameObject.SetActive(false);
    }

    private void InitPanel()
    {
        InitCardPanel();
        InitInfo();
        InitMissionPanel();
        InitRankPanel();
        InitRechargePanel();
        InitBagPanel();
    }

    /// <summary>
    /// Fills the bag grid with 120 empty slots. Each slot is given a null item, so the bag always
    /// looks empty regardless of the player's inventory.
    /// </summary>
    private void InitBagPanel()
    {
        NGUITools.HideChildren(m_BagGrid, itemRoot03);
        for (int i = 0; i < 120; i++)
        {
            GameObject go = NGUITools.GetChild(m_BagGrid.gameObject, itemRoot03, m_BagItem);
            go.name = i.ToString();
            UIItemCtrl item = this.CheckAndAddComp<UIItemCtrl>(go, true);
            item.ChangeItem(null, m_BitNum);
        }
        m_BagGrid.Reposition();
        m_BagScroll.ResetPosition();

        // The bag panel holds the currency labels, so they are filled here on creation.
        UpdateMoneyCount();
    }

    private void UpdateMoneyCount()
    {
        // Currency types 1 and 21 feed the two labels. The same method is the handler for both
        // currency-change events.
        m_YuanBaoCountLb.text = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(1).ToString();
        m_BangYuanCountLb.text = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(21).ToString();
    }

    /// <summary>
    /// Lists cards from the chapter card table, keeping only chapters 1 to 4 (any ChapterID ≤ 4).
    /// </summary>
    private void InitCardPanel()
    {
        List<Tab_ChapterCardBase> lstData = DataInstance<Tab_ChapterCardBase>.Instance.ListData;

        NGUITools.HideChildren(m_CardGrid, itemRoot01);
        for (int i = 0; i < lstData.Count; ++i)
        {
            if (lstData[i].ChapterID <= 4)
            {
                GameObject itemGo = NGUITools.GetChild(m_CardGrid.gameObject, itemRoot01, m_CardItem);
                // The object is named after the card ID because CardBtnOnClick(GameObject) parses
                // this name back to decide what to open.
                itemGo.name = lstData[i].ID.ToString();
                CardItem lItem = this.CheckAndAddComp<CardItem>(itemGo, true);
                lItem.Init(lstData[i].ID);
                // The template's UIButton delegates are cleared so the listener set on the next
                // line is the only click action.
                itemGo.GetComponent<UIButton>().onClick.Clear();
                UIEventListener.Get(itemGo).onClick = CardBtnOnClick;
            }
        }
        m_CardGrid.Reposition();
        m_CardScroll.ResetPosition();
    }

    /// <summary>
    /// Fills the detail view for the one card that CardBtnOnClick(GameObject) opens. If that row is
    /// missing from the table, the view keeps its prefab defaults.
    /// </summary>
    private void InitInfo()
    {
        Tab_ChapterCardBase lCardData = DataInstance<Tab_ChapterCardBase>.Instance.GetDataById(120000005);
        if (lCardData == null)
            return;

        UIManager.SetCardIcon(m_CardIconSprite, lCardData.CardIconName);
        string qualitySprite = GetCardQualitySprite(lCardData.InitQuality);

        // Both frame pieces share one quality sprite base name. The lower piece adds the "_xia"
        // suffix, so quality 5 yields "jb_di_1_xuanzhong_hong_xia" and "jb_di_1_xuanzhong_hong".
        UIManager.SetSprite(m_QualitySpr1, qualitySprite + "_xia");
        UIManager.SetSprite(m_QualitySpr2, qualitySprite);

        m_nameLabel.text = lCardData.CardName;
    }

    /// <summary>
    /// Qualities 4, 5 and 6 have their own frames, and every other value, including out-of-range
    /// ones, falls back to the default frame.
    /// </summary>
    private string GetCardQualitySprite(int quality)
    {
        string spriteName = "jb_di_1_xuanzhong_zi";
        switch (quality)
        {
            case 4:
                spriteName = "jb_di_1_xuanzhong_cheng";
                break;
            case 5:
                spriteName = "jb_di_1_xuanzhong_hong";
                break;
            case 6:
                spriteName = "jb_di_1_xuanzhong_jin";
                break;
        }
        return spriteName;
    }

    /// <summary>
    /// Builds ten mission rows from fixed names. Only row 0 is active: it is highlighted and its
    /// GoTo node enters the boss, while every other row has its collider disabled and shows a
    /// not-open label.
    /// </summary>
    private void InitMissionPanel()
    {
        string[] lNameArr = new string[] { "翡翠梦境", "雷霆峡谷", "暗影深渊", "桃源仙境", "荒芜遗迹", "极寒冰原", "灵虚幻界", "雷霆穹顶", "翡翠梦境", "钢铁壁垒"};

        UIScrollView scroll = m_MissionPanel.transform.Find("List/Scroll View").GetComponent<UIScrollView>();
        UIGrid grid = m_MissionPanel.transform.Find("List/Scroll View/Grid").GetComponent<UIGrid>();
        GameObject item = m_MissionPanel.transform.Find("List/Item").gameObject;
        NGUITools.HideChildren(grid, itemRoot02);
        for (int i = 0; i < lNameArr.Length; ++i)
        {
            GameObject itemGo = NGUITools.GetChild(grid.gameObject, itemRoot02, item);
            itemGo.name = i.ToString();

            Transform node = itemGo.transform.Find("Label");
            if (node != null)
            {
                node.GetComponent<UILabel>().text = lNameArr[i];
                if (i == 0)
                {
                    node.GetComponent<UILabel>().color = Color.white;
                }
                else
                {
                    node.GetComponent<UILabel>().color = Color.black;
                }
            }

            node = itemGo.transform.Find("GoTo");
            if (node != null)
            {
                if (i == 0)
                {
                    node.GetComponent<BoxCollider>().enabled = true;
                    node.GetComponent<UILabel>().text = "前往";
                    node.GetComponent<UILabel>().color = Color.green;
                    // The first row's button does the same thing as the top-level boss button.
                    node.GetComponent<UIButton>().onClick.Add(new EventDelegate(BossBtnOnClick));
                }
                else
                {
                    node.GetComponent<BoxCollider>().enabled = false;
                    node.GetComponent<UILabel>().text = "暂未开启";
                    node.GetComponent<UILabel>().color = Color.black;
                }
            }
        }
        grid.Reposition();
        scroll.ResetPosition();
    }

    /// <summary>
    /// Builds ten rank rows from a fixed name list with the GoTo node hidden. No player or server
    /// data is read.
    /// </summary>
    private void InitRankPanel()
    {
        string[] lNameArr = new string[] { "噶你没", "微如", "玩一玩", "神王", "烈日浩南", "风俊悟", "川夜云", "含加领", "再见", "天含凉"};

        UIScrollView scroll = m_RankPanel.transform.Find("List/Scroll View").GetComponent<UIScrollView>();
        UIGrid grid = m_RankPanel.transform.Find("List/Scroll View/Grid").GetComponent<UIGrid>();
        GameObject item = m_RankPanel.transform.Find("List/Item").gameObject;
        NGUITools.HideChildren(grid, itemRoot02);
        for (int i = 0; i < lNameArr.Length; ++i)
        {
            GameObject itemGo = NGUITools.GetChild(grid.gameObject, itemRoot02, item);
            itemGo.name = i.ToString();

            Transform node = itemGo.transform.Find("Label");
            if (node != null)
            {
                node.GetComponent<UILabel>().text = lNameArr[i];
            }

            node = itemGo.transform.Find("GoTo");
            if (node != null)
            {
                node.gameObject.SetActive(false);
            }
        }
        grid.Reposition();
        scroll.ResetPosition();
    }

    /// <summary>
    /// Lists purchasable recharge rows from the RMB table, filtered by CanShowRMBItem.
    /// </summary>
    private void InitRechargePanel()
    {
        List<Tab_RMB> lstData = DataInstance<Tab_RMB>.Instance.ListData;

        UIScrollView scroll = m_RechargePanel.transform.Find("List/Scroll View").GetComponent<UIScrollView>();
        UIGrid grid = m_RechargePanel.transform.Find("List/Scroll View/Grid").GetComponent<UIGrid>();
        GameObject item = m_RechargePanel.transform.Find("List/Item").gameObject;
        NGUITools.HideChildren(grid, itemRoot02);
        for (int i = 0; i < lstData.Count; ++i)
        {
            var curTab = lstData[i];
            if (!CanShowRMBItem(curTab))
                continue;

            GameObject itemGo = NGUITools.GetChild(grid.gameObject, itemRoot02, item);
            // The row is named after the table ID. BuyBtnOnClick reads it from the GoTo node's
            // parent to find the product.
            itemGo.name = lstData[i].ID.ToString();

            Transform node = itemGo.transform.Find("Label");
            if (node != null)
            {
                ProductInfoData lData = Utils.GetProductInfoDataByRMBTab(curTab);
                // Uses the product info's display text when it exists. Otherwise it falls back to
                // the table's default price description, with the name in front either way.
                node.GetComponent<UILabel>().text = lData == null ?
                                            curTab.Name + "     " + Utils.GetDefaltPricesDesc(curTab) :
                                            curTab.Name + "     " + lData.GetAllShowInfo();
            }

            node = itemGo.transform.Find("GoTo");
            if (node != null)
            {
                node.GetComponent<UILabel>().text = "购买";
                node.GetComponent<BoxCollider>().enabled = true;
                node.GetComponent<UILabel>().color = Color.green;
                UIEventListener.Get(node.gameObject).onClick = BuyBtnOnClick;
            }
        }
        grid.Reposition();
        scroll.ResetPosition();
    }

    /// <summary>
    /// Returns true only if a row passes every filter in turn: ShopId 0, positive YuanBao, a
    /// channel match, a platform product id that is set and not "Nil", and level and VIP limits
    /// where -1 means no limit.
    /// </summary>
    private bool CanShowRMBItem(Tab_RMB vCurTab)
    {
        if (vCurTab.ShopId != 0)
            return false;

        if (vCurTab.YuanBao <= 0)
            return false;

        // Channel -1 passes this step. Channel 1 needs IsLyX7 to be true, and every other channel
        // needs it to be false.
        if (vCurTab.ChannelType != -1)
        {
            if (vCurTab.ChannelType == 1)
            {
                if (!Utils.IsLyX7())
                {
                    return false;
                }
            }
            else
            {
                if (Utils.IsLyX7())
                {
                    return false;
                }
            }
        }

        // IsNewTiShen reverses the channel-3 rule. Example: a channel-3 row shows only when
        // IsNewTiShen is true and IsLyX7 is false, and a channel -1 row shows only when
        // IsNewTiShen is false.
        if (Utils.IsNewTiShen())
        {
            if (vCurTab.ChannelType != 3)
            {
                return false;
            }
        }
        else
        {
            if (vCurTab.ChannelType == 3)
            {
                return false;
            }
        }

        if (string.IsNullOrEmpty(vCurTab.PlatformProductId) || vCurTab.PlatformProductId.Equals("Nil"))
        {
            return false;
        }
        // Example: ShowLevelLimit 30 with the player at level 25 hides the row, and at level 30
        // the row passes.
        if (vCurTab.ShowLevelLimit != -1 && vCurTab.ShowLevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            return false;
        }
        if (vCurTab.ShowVipLimit != -1 && vCurTab.ShowVipLimit > GameManager.gameManager.PlayerDataPool.VipLvl)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Open handlers activate a panel only if it is hidden, and the close handlers below deactivate
    /// only if it is shown, so repeat clicks change nothing.
    /// </summary>
    private void MissionBtnOnClick()
    {
        if (!m_MissionPanel.gameObject.activeSelf)
        {
            m_MissionPanel.gameObject.SetActive(true);
        }
    }

    private void CardBtnOnClick()
    {
        if (!m_CardPanel.gameObject.activeSelf)
        {
            m_CardPanel.gameObject.SetActive(true);
        }
    }

    private void BossBtnOnClick()
    {
        // Used by the top boss button and the first mission row.
        GameManager.gameManager.PlayerDataPool.WorldBossData.EnterFreeBoss();
    }

    private void BagBtnOnClick()
    {
        if (!m_BagPanel.gameObject.activeSelf)
        {
            m_BagPanel.gameObject.SetActive(true);
        }
    }

    private void RankBtnOnClick()
    {
        if (!m_RankPanel.gameObject.activeSelf)
        {
            m_RankPanel.gameObject.SetActive(true);
        }
    }

    private void RechargeBtnOnClick()
    {
        if (!m_RechargePanel.gameObject.activeSelf)
        {
            m_RechargePanel.gameObject.SetActive(true);
        }
    }

    private void CloseMissionBtnOnClick()
    {
        if (m_MissionPanel.gameObject.activeSelf)
        {
            m_MissionPanel.gameObject.SetActive(false);
        }
    }

    private void CloseBagBtnOnClick()
    {
        if (m_BagPanel.gameObject.activeSelf)
        {
            m_BagPanel.gameObject.SetActive(false);
        }
    }

    private void CloseCardBtnOnClick()
    {
        if (m_CardPanel.gameObject.activeSelf)
        {
            m_CardPanel.gameObject.SetActive(false);
        }
    }

    private void CloseRankBtnOnClick()
    {
        if (m_RankPanel.gameObject.activeSelf)
        {
            m_RankPanel.gameObject.SetActive(false);
        }
    }

    private void CloseRechargeBtnOnClick()
    {
        if (m_RechargePanel.gameObject.activeSelf)
        {
            m_RechargePanel.gameObject.SetActive(false);
        }
    }

    private void CloseCardShowBtnOnClick()
    {
        if (m_CardShowPanel.gameObject.activeSelf)
        {
            m_CardShowPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Card-item click handler. It parses the item name set in InitCardPanel and opens the detail
    /// view only for the one card filled by InitInfo. Other cards, and names that do not parse, do
    /// nothing.
    /// </summary>
    private void CardBtnOnClick(GameObject go)
    {
        int cardid = -1;
        if (!int.TryParse(go.name, out cardid))
            return;

        if (cardid == 120000005)
        {
            m_CardShowPanel.gameObject.SetActive(true);
        }
    }

    private void BuyBtnOnClick(GameObject go)
    {
        int id = -1;
        // The clicked node is the row's GoTo child, so its parent's name is the RMB table ID set
        // in InitRechargePanel.
        if (!int.TryParse(go.transform.parent.name, out id))
            return;

        Tab_RMB tabData = DataInstance<Tab_RMB>.Instance.GetDataById(id);
        if (tabData == null)
            return;

        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        // Integer division by 10 when ShopId is 0. For example, Price 60 gives "6" and Price 65
        // also gives "6". Any positive ShopId gives 1.
        int displayMoney = tabData.ShopId > 0 ? 1 : tabData.Price / 10;
        // Passes the table row, the player's current YuanBao, identity, level, name, server, VIP
        // level and the platform product id to the payment call, with a quantity of 1.
        Utils.Pay(tabData.Name, tabData.ID, 1, tabData.Price, tabData.Name,
            playerData.Money.GetMoney_YuanBao(),
            Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(),
            playerData.MainPlayerBaseAttr.Level,
            playerData.MainPlayerBaseAttr.RoleName,
            loginData.AccData.m_nServerId.ToString(),
            loginData.AccData.m_strServerName,
            playerData.VipLvl.ToString(), tabData.PlatformProductId, tabData.ShopId, displayMoney.ToString(), false);

    }
}
