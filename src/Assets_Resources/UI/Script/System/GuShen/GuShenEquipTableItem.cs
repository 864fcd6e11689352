/*
 * Shows one row of the old-god item selection list: an item icon, its name, and a highlight that
 * lasts only while the row is pressed.
 */
using UnityEngine;
using Shark;

public class GuShenEquipTableItem : ComponentBase
{
    public GameObject m_unSelectedBg;

    public GameObject m_selectedBg;

    public GuShenItemCtrl m_itemCtrl;

    public UILabel m_nameLabel;

    public WELTATROOldGodItemUnit m_equipInfo;

    public override void Awake()
    {
        SetAttributes();
    }

    /// <summary>
    /// Needs attribute objects 0 to 3 and a UIEventTrigger on the same object. Press and release
    /// flip the highlight on and off.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList _attr = GetAttrList();
        m_unSelectedBg = _attr.m_lstGameObj[0];
        m_selectedBg = _attr.m_lstGameObj[1];
        m_itemCtrl = CheckAndAddComp<GuShenItemCtrl>(_attr.m_lstGameObj[2]);
        m_nameLabel = _attr.m_lstGameObj[3].GetComponent<UILabel>();

        UIEventTrigger trigger = gameObject.GetComponent<UIEventTrigger>();
        trigger.onPress.Add(new EventDelegate(OnPetEquipTableItemPress));
        trigger.onRelease.Add(new EventDelegate(OnPetEquipTableItemRelease));
    }

    /// <summary>
    /// The selected background's active flag is the only selection state; the setter keeps the two
    /// backgrounds opposite.
    /// </summary>
    public bool Selected
    {
        get
        {
            return m_selectedBg.gameObject.activeSelf;
        }
        set
        {
            m_selectedBg.gameObject.SetActive(value);
            m_unSelectedBg.gameObject.SetActive(!value);
        }
    }

    public void OnPetEquipTableItemPress()
    {
        Selected = true;
    }

    public void OnPetEquipTableItemRelease()
    {
        Selected = false;
    }

    /// <summary>
    /// Stores the unit so the list panel can read it when the row is clicked. If the Id is not in
    /// the table, the name label keeps its previous text.
    /// </summary>
    public void Init(WELTATROOldGodItemUnit vCItem)
    {
        m_equipInfo = vCItem;
        m_itemCtrl.ChangeItem(vCItem);
        Tab_OldGodItemBase itemBase = DataInstance<Tab_OldGodItemBase>.Instance.GetDataById(vCItem.Id);
        if (itemBase != null)
        {
            m_nameLabel.text = itemBase.Name;
        }
    }
}
