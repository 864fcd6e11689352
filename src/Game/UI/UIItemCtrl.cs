/*
 * Shows one item slot. Awake finds or creates its named child parts, hooks the button's click and
 * clears the slot. ChangeItem fills the name, count, stars and quality from the CItem and its
 * Tab_CommonItem row. The count and click-mode setters only change state read by later ChangeItem
 * calls or clicks. On a click, a none setting blocks it, then a set delegate runs, else tips open
 * through TipsManager.
 */
using Games.Item;
using Shark;
using UnityEngine;

// an item slot: the item's name, count and stars, or an empty slot; a click shows the item's tips or runs the screen's own handler
public class UIItemCtrl : ComponentBase
{
    public UISprite m_QualityIcon;
    public UILabel m_ItemCount;
    UILabel m_Name;
    UILabel m_Star;
    GameObject m_Add;
    GameObject m_Lock;
    GameObject m_Select;
    GameObject m_Shadow;
    EventDelegate m_Click;
    bool m_ClickNone;
    bool m_ShowTipsBtn = true;
    bool m_ShowGetWay = true;
    bool m_ShowAdd;
    /// <summary>
    /// -1 means plain counts; zero or more makes the count read owned/needed.
    /// </summary>
    int m_NeedCount = -1;

    public CItem Item { get; private set; }

    public override void Awake()
    {
        m_QualityIcon = Part<UISprite>("Quality");
        m_Name = Part<UILabel>("Name");
        m_ItemCount = Part<UILabel>("Count");
        m_Star = Part<UILabel>("Star");
        m_Add = Part<UISprite>("Add").gameObject;
        m_Lock = Part<UISprite>("Lock").gameObject;
        m_Select = Part<UISprite>("Select").gameObject;
        m_Shadow = Part<UISprite>("Shadow").gameObject;
        m_Lock.SetActive(false);
        m_Select.SetActive(false);
        m_Shadow.SetActive(false);
        // Reuses a UIButton already on the object, else adds one.
        var button = gameObject.GetComponent<UIButton>() ?? gameObject.AddComponent<UIButton>();
        button.onClick.Add(new EventDelegate(OnClick));
        // Clearing here leaves the name, count and star hidden and the quality sprite empty until
        // an item is set.
        ChangeItem(null);
    }

    /// <summary>
    /// Finds a direct child by name, creating it when missing, then returns its T component, adding
    /// one if needed, so Awake gets a part even when the prefab lacks it.
    /// </summary>
    T Part<T>(string name) where T : Component
    {
        var t = transform.Find(name);
        if (t == null)
        {
            t = new GameObject(name).transform;
            t.SetParent(transform, false);
        }
        return t.GetComponent<T>() ?? t.gameObject.AddComponent<T>();
    }

    static void SetText(UILabel label, string text)
    {
        label.text = text;
        // A label with empty text is hidden, so an empty slot shows no name, count or star.
        label.gameObject.SetActive(text.Length > 0);
    }

    // bitNum: the parts the screen shows (Tab_CommonItemParamTypeList); packTag: the equipment slot an empty slot stands for
    public void ChangeItem(CItem item, int bitNum = -1, int packTag = -1)
    {
        Item = item;
        // When no Tab_CommonItem row exists, the name falls back to the item id's digits.
        var tab = item == null ? null : DataInstance<Tab_CommonItem>.Instance.GetDataById(item.ItemId);
        SetText(m_Name, tab != null ? tab.Name : item != null ? item.ItemId.ToString() : "");
        // An empty slot shows no count. With a needed count it reads owned/needed, e.g. 3 and 5
        // give 3/5, even at 0. Otherwise the count shows only above 1, so a single item shows
        // none.
        SetText(m_ItemCount, item == null ? "" : m_NeedCount >= 0 ? item.ItemCount + "/" + m_NeedCount : item.ItemCount > 1 ? item.ItemCount.ToString() : "");
        SetText(m_Star, item != null && item.StartCount > 0 ? item.StartCount.ToString() : "");
        SetItemQuality();
        // The + shows only on an empty slot, and only after NotExitsEquipShowAdd.
        m_Add.SetActive(item == null && m_ShowAdd);
    }

    // the frame of the item's quality
    public void SetItemQuality()
    {
        var tab = Item == null ? null : DataInstance<Tab_CommonItem>.Instance.GetDataById(Item.ItemId);
        m_QualityIcon.spriteName = tab != null ? Utils.GetItemQualityContent(tab.Quality) : "";
    }

    public void SetRolaAtlas(UIAtlas atlas)
    {
        m_QualityIcon.atlas = atlas;
    }

    // an empty slot shows "+"
    public void NotExitsEquipShowAdd()
    {
        m_ShowAdd = true;
        // Applies at once to the current slot and stays on for later ChangeItem calls, since
        // nothing here sets m_ShowAdd back to false.
        m_Add.SetActive(Item == null);
    }

    public void SetLock(bool isLock)
    {
        m_Lock.SetActive(isLock);
    }

    public void SetSelect(bool isSelect)
    {
        m_Select.SetActive(isSelect);
    }

    public void SetShadowMask(bool isShow)
    {
        m_Shadow.SetActive(isShow);
    }

    public void SetButtonClick(EventDelegate click)
    {
        m_Click = click;
        // Setting a handler also lifts any none-click set earlier.
        m_ClickNone = false;
    }

    public void SetDefaultButtonClick()
    {
        m_Click = null;
        m_ClickNone = false;
    }

    public void SetNoneBtnOnClick()
    {
        m_ClickNone = true;
    }

    // the count shows as owned/needed
    public void SetNeedCount(int needCount, bool bShowNeed)
    {
        // Takes effect at the next ChangeItem, which builds the count text; the count already
        // shown does not change.
        m_NeedCount = bShowNeed ? needCount : -1;
    }

    // a click shows the tips without their buttons
    public void SetBtnOnClickNoneBtn()
    {
        m_Click = null;
        m_ClickNone = false;
        m_ShowTipsBtn = false;
    }

    // a click shows the tips without their buttons and without where the item is got
    public void SetBtnOnClickNoneBtnAndNoneGetPath()
    {
        m_Click = null;
        m_ClickNone = false;
        m_ShowTipsBtn = false;
        m_ShowGetWay = false;
    }

    public void SetShowGetWay(bool isShow)
    {
        m_ShowGetWay = isShow;
    }

    void OnClick()
    {
        // A none-click setting wins over any handler, and a set handler replaces the tips.
        if (m_ClickNone)
        {
            return;
        }
        if (m_Click != null)
        {
            m_Click.Execute();
        }
        else
        {
            BtnOnClick();
        }
    }

    public void BtnOnClick()
    {
        // An empty slot opens nothing. Otherwise the tips open at the slot's world position with
        // the left flag set, using this slot's button and get-way settings.
        if (Item != null)
        {
            Singleton<TipsManager>.Instance.ShowCommonEquipTips(transform.position, true, Item, m_ShowTipsBtn, this, m_ShowGetWay);
        }
    }
}
