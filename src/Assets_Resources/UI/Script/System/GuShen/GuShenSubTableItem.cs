/*
 * Holds the widgets and data for one entry of a sub list. Selected swaps two backgrounds and
 * SetName writes one name into both labels; the public fields and properties are set by other
 * code.
 */
using System;
using UnityEngine;
using Shark;

public class GuShenSubTableItem : ComponentBase
{
    public GameObject m_selectedBg = null;
    public GameObject m_unSelectedBg = null;
    public UILabel m_selectedNameLabel = null;
    public UILabel m_unSelectedNameLabel = null;
    public UILabel m_unlockLevelLabel = null;
    public GameObject m_lockIcon = null;
    public UISprite m_dianFengIcon = null;
    public Tab_CommonItem m_commonItem = null;
    public GuShenTypeItem.GuShenType m_gushenType = GuShenTypeItem.GuShenType.Equip;
    public int ItemId { get; set; } = 0;
    public Tab_ItemCompoundBase m_itemCompoundBase = null;
    public int PinJie { get; set; } = 0;

    public int Index { get; set; } = 0;

    public bool IsAboutToUnLock { get; set; } = false;

    public Tab_ItemStepUpBase ItemStepUpBase { get; set; } = null;
    public override void Awake()
    {
        SetAttributes();
    }

    /// <summary>
    /// Attribute objects 0 to 6 must be in this order, and objects 2, 3 and 4 need a UILabel and
    /// object 6 a UISprite.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_selectedBg = attrList.m_lstGameObj[0];
        m_unSelectedBg = attrList.m_lstGameObj[1];
        m_selectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_unlockLevelLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        m_lockIcon = attrList.m_lstGameObj[5];
        m_dianFengIcon = attrList.m_lstGameObj[6].GetComponent<UISprite>();
    }

    /// <summary>
    /// Selection is read back from the selected background's activeSelf, so no separate flag can
    /// drift from what is shown.
    /// </summary>
    public bool Selected
    {
        get
        {
            return m_selectedBg.activeSelf;
        }
        set
        {
            m_selectedBg.SetActive(value);
            m_unSelectedBg.SetActive(!value);
        }
    }

    /// <summary>
    /// Both labels get the same text so the name stays the same when the selection flips.
    /// </summary>
    public void SetName(string sName)
    {
        m_selectedNameLabel.text = sName;
        m_unSelectedNameLabel.text = sName;
    }
}
