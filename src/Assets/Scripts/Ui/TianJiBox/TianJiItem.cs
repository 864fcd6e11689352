/*
 * One purchasable entry in a list. Init fills the item icon, name, price and currency icon from
 * Tab_CommonItem and its arguments, and a click anywhere on the object hands the entry to its
 * TianJiBoxPanel through SelectItem, while SetSelect switches between the selected and unselected
 * backgrounds.
 */
using System;
using UnityEngine;
using Games.Item;
using Shark;
using Games.GlobeDefine;
using Games.UI;

public class TianJiItem : ComponentBase
{
    //抽象的物品
    private UILabel m_ItemName = null;
    private UILabel m_ItemPrice = null;
    private UISprite m_MoneySprite = null;
    private GameObject m_BgInSelect = null;
    private GameObject m_BgUnSelect = null;
    private UIItemCtrl m_Item = null;
    private TianJiBoxPanel m_Panel = null;        //父界面
    private int m_Index = 0;            //组件自己的索引

    /// <summary>
    /// These are valid only after Init has given m_Item an item.
    /// </summary>
    public int ItemId { get { return m_Item.Item.ItemId; } }
    public int ItemCount { get { return m_Item.Item.ItemCount; } }
    public int Index { get { return m_Index; } }

    private void InitInspector()
    {
        AttributeList attr = GetAttrList();
        m_ItemName = attr.m_lstLabel[0];
        m_ItemPrice = attr.m_lstLabel[1];
        m_MoneySprite = attr.m_lstSprite[0];
        m_Item = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[0]);
        m_BgInSelect = attr.m_lstGameObj[2];
        m_BgUnSelect = attr.m_lstGameObj[3];

        // The listener is on the whole object, so a click anywhere on the entry reports it.
        UIEventListener.Get(gameObject).onClick = OnClickSelect;
    }

    public override void Awake()
    {
        InitInspector();
        // The lifecycle methods are called directly from Awake.
        OnEnable();
        Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    private void Start()
    {
    
    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }

    public void Init(int index, TianJiBoxPanel panel, int itemId, int itemNumber, int moneyType, int price, int discount)
    {
        Tab_CommonItem itemData = DataInstance<Tab_CommonItem>.Instance.GetDataById(itemId);
        // An id missing from the table returns early and leaves the index, panel and display from
        // any earlier Init.
        if (itemData == null) return;

        m_Index = index;
        m_Panel = panel;

        CItem item = new CItem();
        item.ItemId = itemId;
        // The currency type also decides whether the displayed item is marked as bound.
        item.BindFlag = moneyType == 21;
        item.ItemCount = itemNumber;

        m_Item.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList((int)UIShowType.ItemNormalView));
        m_Item.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_Item.SetItemQuality();

        m_ItemName.text = itemData.Name;
        m_ItemPrice.text = string.Format("{0}", price);
        m_MoneySprite.spriteName = Utils.GetMoneyIcon((MONEYTYPE)moneyType);

        // A newly filled entry always starts unselected.
        SetSelect(false);
    }

    private void OnClickSelect(GameObject go)
    {
        m_Panel.SelectItem(this);
    }

    public void SetSelect(bool select)
    {
        m_BgInSelect.SetActive(select);
        // Exactly one of the two backgrounds is active at any time.
        m_BgUnSelect.SetActive(!select);
    }

    public void SetEnabled(bool enable)
    {
    }


}
