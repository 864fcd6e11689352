/*
 * Describes a category header entry. Its selection flag is kept apart from its background visuals,
 * which are changed only through SetBgState. When IsSingle is false, selecting the entry turns its
 * arrow 180 degrees about the z axis and deselecting turns it back to 0. The nested GuShenType
 * enum is also used for fields in other classes.
 */
using System;
using UnityEngine;
using Shark;

public class GuShenTypeItem : ComponentBase
{
    public GameObject m_selectedBg = null;
    public GameObject m_unSelectedBg = null;
    public UILabel m_selectedNameLabel = null;
    public UILabel m_unSelectedNameLabel = null;
    public GameObject m_arrow = null;

    public Tab_EquipCompoundType m_equipCompoundType = null;

    public Tab_ItemCompoundType m_itemCompoundType = null;

    /// <summary>
    /// Kept separately because Selected does not touch the backgrounds.
    /// </summary>
    private bool m_bSelected = false;
    public GuShenTypeItem.GuShenType m_gushenType = GuShenTypeItem.GuShenType.Equip;

    public int Index { get; set; } = 0;

    public bool IsSingle { get; set; } = true;
    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_selectedBg = attrList.m_lstGameObj[0];
        m_unSelectedBg = attrList.m_lstGameObj[1];
        m_selectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_arrow = attrList.m_lstGameObj[4];
    }

    /// <summary>
    /// When IsSingle is true only the flag changes and the arrow keeps its current rotation.
    /// </summary>
    public bool Selected
    {
        get
        {
            return m_bSelected;
        }
        set
        {
            m_bSelected = value;
            if (IsSingle == false)
            {
                if (value)
                {
                    m_arrow.transform.rotation = Quaternion.Euler(0, 0, 180);
                }
                else
                {
                    m_arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
            }
        }
    }

    /// <summary>
    /// Swaps the two backgrounds without changing the Selected flag.
    /// </summary>
    public void SetBgState(bool state)
    {
        m_selectedBg.SetActive(state);
        m_unSelectedBg.SetActive(!state);
    }

    public void SetName(string sName)
    {
        m_selectedNameLabel.text = sName;
        m_unSelectedNameLabel.text = sName;
    }
    /// <summary>
    /// Implicit values: Equip is 0 and Diamond is 1.
    /// </summary>
    public enum GuShenType
    {
        Equip,
        Diamond
    }
}
