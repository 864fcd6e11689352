/*
 * Shows a privilege gift offer made of three purchasable packs plus one buy-all option, and starts
 * payments for them. GiftPrivilegePanel finds the first Tab_IapGift2 row of the privilege type and
 * hands the first three ids of its RmbIdList to its three GiftPrivilegeItem children. It hides the
 * buy-all button once the combined pack or any single pack is recorded as bought. Each item looks
 * up its Tab_RMB and Tab_IapGiftReward2 rows by the same id, fills up to five reward slots and
 * shows either a price or a bought label. Purchase results arrive on the panel through
 * Event_UpdateRechargeFirstBuyFlag, and the panel forwards them to the items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

/// <summary>
/// 单个特权礼包Item
/// </summary>
public class GiftPrivilegeItem : ComponentBase
{
    /// <summary>
    /// Reward slots, filled in Awake from attribute-list game objects 0 to 4; the first child of
    /// each slot carries the UIItemCtrl that draws one reward.
    /// </summary>
    public GameObject[] m_Items = new GameObject[5];
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;
    public UILabel m_ItemDesc;
    public UILabel m_Price;
    public UIButton m_BtnBuy;

    /// <summary>
    /// Rows for the same id, set by Init; OnClickBuy, OnEvent_BuyOver and IsBought all read m_RMB,
    /// so Init must have run first.
    /// </summary>
    Shark.Tab_IapGiftReward2 m_IapGiftReward;
    Shark.Tab_RMB m_RMB;

    /// <summary>
    /// Binds fields by fixed attribute-list positions: game objects 0 to 4 are the slots, 5 is the
    /// scroll view and 6 is the grid; labels 0 and 1 are the description and the price.
    /// </summary>
    public override void Awake()
    {
        AttributeList attrlist = this.GetAttrList();
        for (int i = 0; i < 5; i++)
        {
            m_Items[i] = attrlist.m_lstGameObj[i];
        }
        m_ScrollView = attrlist.m_lstGameObj[5].GetComponent<UIScrollView>();
        m_Grid = attrlist.m_lstGameObj[6].GetComponent<UIGrid>();
        m_ItemDesc = attrlist.m_lstLabel[0];
        m_Price = attrlist.m_lstLabel[1];
        m_BtnBuy = attrlist.m_lstUIButton[0];

        // The handler is added once here; Init and OnEvent_BuyOver disable m_BtnBuy to stop clicks
        // rather than removing the handler.
        m_BtnBuy.onClick.Add(new EventDelegate(OnClickBuy));
        OnEnable();
    }

    public override void OnEnable()
    {
    }

    /// <summary>
    /// data Id
    /// </summary>
    /// <param name="id"></param>
    public void Init(int id)
    {
        // Both rows are looked up by the same id; if either is missing, Init returns before
        // touching any UI, leaving what an earlier call showed.
        m_RMB = DataInstance<Tab_RMB>.Instance.GetDataById(id);
        m_IapGiftReward = DataInstance<Tab_IapGiftReward2>.Instance.GetDataById(id);
        if (m_IapGiftReward == null || m_RMB == null)
        {
            return;
        }

        m_ItemDesc.text = StrDictionary.GetClientDictionaryString(m_IapGiftReward.infor);

        //礼包
        for (int i = 0; i < m_IapGiftReward.ItemIdList.Count; i++)
        {
            // An id of zero or less marks an empty entry and hides its slot; ItemCountList is read
            // at the same index as ItemIdList.
            if (m_IapGiftReward.ItemIdList[i] > 0)
            {
                m_Items[i].SetActive(true);
                CItem item = new CItem();
                item.ItemId = m_IapGiftReward.ItemIdList[i];
                item.ItemCount = m_IapGiftReward.ItemCountList[i];

                // The UIItemCtrl on the slot's first child is fetched or added, then given the
                // item and its display flags, with clicks set to do nothing.
                UIItemCtrl comp = this.CheckAndAddComp<UIItemCtrl>(m_Items[i].transform.GetChild(0).gameObject, true, null);
                //暂时写死用绑金图标
                comp.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(17003));
                comp.SetBtnOnClickNoneBtnAndNoneGetPath();
                comp.SetItemQuality();
            }
            else
            {
                m_Items[i].SetActive(false);
            }
        }
        // Slots past the end of the reward list are hidden too, e.g. three rewards leave slots 3
        // and 4 inactive.
        for (int i = m_IapGiftReward.ItemIdList.Count; i < m_Items.Length; i++)
        {
            m_Items[i].SetActive(false);
        }

        // Scroll position and grid layout are redone after the slots change visibility.
        m_ScrollView.ResetPosition();
        m_Grid.Reposition();

        // The count includes entries with an id of zero or less, so four entries with one empty
        // still turn scrolling on.
        if (m_IapGiftReward.ItemIdList.Count > 3)
            m_ScrollView.enabled = true;
        else
            m_ScrollView.enabled = false;

        // Bought state is read from mission data under the RMB row's MDId, not kept in this
        // component.
        if (IsBought() == true)
        {
            //显示已购买按钮
            m_Price.text = StrDictionary.GetClientDictionaryString(2008);
            m_BtnBuy.enabled = false; // 直接不响应按钮点击
        }
        else
        {
            // Without store product info, the price falls back to the default description built
            // from the RMB row.
            ProductInfoData productInfo = Utils.GetProductInfoDataByRMBTab(m_RMB);
            m_Price.text = productInfo == null ? Utils.GetDefaltPricesDesc(m_RMB) : productInfo.GetAllShowInfo();
            m_BtnBuy.enabled = true;
        }
    }

    void OnClickBuy()
    {
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        // Rows with a ShopId pass 1; all other rows pass Price / 10 by integer division, e.g. a
        // Price of 648 gives 64.
        int priceStroe = m_RMB.ShopId > 0 ? 1 : m_RMB.Price / 10;
        Utils.Pay(m_RMB.Name, m_RMB.ID, 1, m_RMB.Price, m_RMB.Name, playerData.Money.GetMoney_YuanBao(), ObjManager.Instance.MainPlayer.GUID.ToString(), playerData.MainPlayerBaseAttr.Level, playerData.MainPlayerBaseAttr.RoleName, loginData.AccData.m_nServerId.ToString(), loginData.AccData.m_strServerName, "Vip" + playerData.VipLvl.ToString(), m_RMB.PlatformProductId, m_RMB.ShopId, priceStroe.ToString(), false);
    }

    /// <summary>
    /// An id of -1 acts as a wildcard that marks this item bought; any other id only affects the
    /// item whose RMB row has that ID.
    /// </summary>
    public void OnEvent_BuyOver(int id)
    {
        if (id == -1 || id == m_RMB.ID)
        {
            m_Price.text = StrDictionary.GetClientDictionaryString(2008);
            m_BtnBuy.enabled = false;
        }
    }

    /// <summary>
    /// 是否已经购买过
    /// </summary>
    /// <returns></returns>
    public bool IsBought()
    {
        // A mission data value above zero under the row's MDId counts as bought.
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId) > 0;
    }
}

/// <summary>
/// 特权礼包界面
/// </summary>
public class GiftPrivilegePanel : ComponentBase
{
    /// <summary>
    /// The three pack items are bound to attribute-list game objects 0 to 2, and the buy-all button
    /// to object 3.
    /// </summary>
    public GiftPrivilegeItem m_Gift1;
    public GiftPrivilegeItem m_Gift2;
    public GiftPrivilegeItem m_Gift3;
    public GameObject m_BtnBuyAll;

    /// <summary>
    /// First privilege-type row found by OnEnable; OnClickBuyAll and OnEvent_BuyOver read its
    /// allBuyRmbId.
    /// </summary>
    Shark.Tab_IapGift2 m_IapGift;

    /// <summary>
    /// OnEnable is called directly so the items are filled as soon as the panel is built.
    /// </summary>
    public override void Awake()
    {
        List<GameObject> lst = GetAttrList().m_lstGameObj;
        m_Gift1 = this.CheckAndAddComp<GiftPrivilegeItem>(lst[0], true, null);
        m_Gift2 = this.CheckAndAddComp<GiftPrivilegeItem>(lst[1], true, null);
        m_Gift3 = this.CheckAndAddComp<GiftPrivilegeItem>(lst[2], true, null);
        m_BtnBuyAll = lst[3];
        UIEventListener.Get(m_BtnBuyAll).onClick = OnClickBuyAll;
        OnEnable();
    }
    /// <summary>
    /// The event is removed here and in OnDisable, undoing the registration made in OnEnable.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }

    public override void OnEnable()
    {
        // Rows are scanned in table order and the first privilege-type row is kept; when none
        // matches, m_IapGift keeps its earlier value.
        List<Tab_IapGift2> lstIapGift = DataInstance<Shark.Tab_IapGift2>.Instance.ListData;
        for (int i = 0; i < lstIapGift.Count; i++)
        {
            Tab_IapGift2 data = lstIapGift[i];
            if (data.Type == (int)EIapGiftType_New.Type_Privilege)
            {
                m_IapGift = data;
                break;
            }
        }

        //无礼包数据
        if (m_IapGift == null)
        {
            return;
        }
        // Only the first three ids of RmbIdList are used, one per item.
        m_Gift1.Init(m_IapGift.RmbIdList[0]);
        m_Gift2.Init(m_IapGift.RmbIdList[1]);
        m_Gift3.Init(m_IapGift.RmbIdList[2]);
        // The button is hidden if the combined pack or any single pack is bought, so the combined
        // offer stays open only while nothing has been bought.
        Tab_RMB rmb = DataInstance<Tab_RMB>.Instance.GetDataById(m_IapGift.allBuyRmbId);
        //全部购买按钮
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId) > 0 || m_Gift1.IsBought() || m_Gift2.IsBought() || m_Gift3.IsBought())
        {
            UIChecker.SetActive(m_BtnBuyAll, false);
        }
        else
        {
            UIChecker.SetActive(m_BtnBuyAll, true);
        }

        // Registered after setup so that buy results update the panel while it is enabled.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }
    public override void OnDisable()
    {
        base.OnDisable();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }


    /// <summary>
    /// Starts the same payment call as a single item, but for the RMB row named by allBuyRmbId.
    /// </summary>
    public void OnClickBuyAll(GameObject vObj)
    {
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        Tab_RMB rmb = DataInstance<Tab_RMB>.Instance.GetDataById(m_IapGift.allBuyRmbId);
        int priceStroe = rmb.ShopId > 0 ? 1 : rmb.Price / 10;
        Utils.Pay(rmb.Name, rmb.ID, 1, rmb.Price, rmb.Name, playerData.Money.GetMoney_YuanBao(), ObjManager.Instance.MainPlayer.GUID.ToString(), playerData.MainPlayerBaseAttr.Level, playerData.MainPlayerBaseAttr.RoleName, loginData.AccData.m_nServerId.ToString(), loginData.AccData.m_strServerName, "Vip" + playerData.VipLvl.ToString(), rmb.PlatformProductId, rmb.ShopId, priceStroe.ToString(), false);
    }

    /// <summary>
    /// Any purchase result hides the buy-all button. For the combined pack, every item is marked
    /// bought through the -1 wildcard; otherwise each item compares the id with its own row and
    /// only the match changes.
    /// </summary>
    private void OnEvent_BuyOver(int id)
    {
        UIChecker.SetActive(m_BtnBuyAll, false);
        if (id == m_IapGift.allBuyRmbId)
        {
            m_Gift1.OnEvent_BuyOver(-1);
            m_Gift2.OnEvent_BuyOver(-1);
            m_Gift3.OnEvent_BuyOver(-1);
        }
        else
        {
            m_Gift1.OnEvent_BuyOver(id);
            m_Gift2.OnEvent_BuyOver(id);
            m_Gift3.OnEvent_BuyOver(id);
        }
    }
}
