using Games.Item;
using Shark;
using UnityEngine;

// the diamond-compound screen the compound pages belong to (the screen is not in this program): its selected second tab
public class DiamondCompoundPanel : ComponentBase
{
    public int CurSelectSecondType;

    public void SelectNextPage(int step, int curSecondType)
    {
        CurSelectSecondType = curSecondType + step;
    }
}

// a main tab of a compound page: its name and its compound type; a single tab has no sub tabs
public class MenPiaoTypeItem : ComponentBase
{
    public int Index;
    public bool IsSingle;
    public Tab_ItemCompoundType m_itemCompoundType;
    bool m_Selected;

    public bool Selected
    {
        get { return m_Selected; }
        set
        {
            m_Selected = value;
            GetAttrList().m_lstGameObj[0].SetActive(value);
        }
    }

    public void SetState(string name, bool isSingle)
    {
        GetAttrList().m_lstLabel[0].text = name;
        IsSingle = isSingle;
    }
}

// a sub tab: one compound of the main tab's type
public class MenPiaoSubTableItem : ComponentBase
{
    public int ItemId;
    public Tab_CommonItem m_comItem;
    public Tab_ItemCompoundBase m_itemCompoundBase;
    bool m_Selected;

    public bool Selected
    {
        get { return m_Selected; }
        set
        {
            m_Selected = value;
            GetAttrList().m_lstGameObj[0].SetActive(value);
        }
    }

    public void SetName(string name)
    {
        GetAttrList().m_lstLabel[0].text = name;
    }
}

// a row of the accessory (PeiShi) compounds: the item it makes
public class EquipPointTableItem : ComponentBase
{
    public Tab_CommonItem m_commonItem;
    public UIItemCtrl m_itemCtrl;
    public int m_equipItemCtrlBitNum = -1;
    public bool Selected;

    public override void Awake()
    {
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(GetAttrList().m_lstGameObj[0]);
    }

    public void SetName(string name)
    {
        GetAttrList().m_lstLabel[0].text = name;
    }
}

// a row of a select list: the item it offers
public class EquipTableItem : ComponentBase
{
    public CItem m_equipInfo;
    public bool Selected;

    public void Init(CItem item)
    {
        m_equipInfo = item;
        CheckAndAddComp<UIItemCtrl>(GetAttrList().m_lstGameObj[0]).ChangeItem(item);
    }
}

// the compound target's explanation: its name in its quality's colour
public class ItemExplainTipsUILogic : ComponentBase
{
    public void Init(Tab_CommonItem item)
    {
        GetAttrList().m_lstLabel[0].text = Utils.GetFellowNameColor(item.Quality) + item.Name;
    }
}

// what the compound page preselects (-1 none)
public class InlayData
{
    public int CurrentItemId = -1;
}
