/*
 * Holds the GuShen compound page's slot controls and the target compound recipe, which callers set
 * through the public field. Awake binds the success label and one slot control per AttributeList
 * object. Slot lookups compare item Guids. UpdateRate counts filled slots against the recipe's
 * requirement to show 100% or 0%. SyncAllBreathing forwards to every slot.
 */
using System.Collections.Generic;

// the GuShen compound page (its screen is not in this program): the material slots, the chosen compound and its success rate
public class GuShenEquipCompoundPanel : ComponentBase
{
    /// <summary>
    /// One control per AttributeList game object, in list order; a slot counts as filled when its
    /// m_CItem is not null.
    /// </summary>
    readonly List<GuShenEquipItemInfo> m_ItemCtrlList = new List<GuShenEquipItemInfo>();
    UILabel m_successfulLabel;
    public Tab_ItemCompoundBase m_tgtItemCompoundBase;

    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        m_successfulLabel = attr.m_lstLabel[0];
        for (int i = 0; i < attr.m_lstGameObj.Count; ++i)
        {
            m_ItemCtrlList.Add(CheckAndAddComp<GuShenEquipItemInfo>(attr.m_lstGameObj[i]));
        }
    }

    public Tab_ItemCompoundBase GetGuShenEquipCompoundType()
    {
        return m_tgtItemCompoundBase;
    }

    /// <summary>
    /// Matches by Guid only, so another unit with the same item id counts as not in a slot; empty
    /// slots are skipped.
    /// </summary>
    public bool IsThisEquipInSlot(WELTATROOldGodItemUnit vItem)
    {
        for (int i = 0; i < m_ItemCtrlList.Count; ++i)
        {
            if (m_ItemCtrlList[i].m_CItem != null && m_ItemCtrlList[i].m_CItem.Guid == vItem.Guid)
            {
                return true;
            }
        }
        return false;
    }

    // all the equipment the compound asks for put in: 100%, else 0%
    public void UpdateRate()
    {
        int candidateCount = 0;
        for (int i = 0; i < m_ItemCtrlList.Count; ++i)
        {
            if (m_ItemCtrlList[i].m_CItem != null)
            {
                candidateCount++;
            }
        }
        // With no recipe set the rate is 0; otherwise element 1 of RequireNumList is the
        // threshold, e.g. 3 filled slots against a value of 3 gives 100.
        int rate = m_tgtItemCompoundBase != null && candidateCount >= m_tgtItemCompoundBase.RequireNumList[1] ? 100 : 0;
        m_successfulLabel.text = StrDictionary.GetClientDictionaryString(1667063) + rate + "%";
    }

    public void SyncAllBreathing()
    {
        for (int i = 0; i < m_ItemCtrlList.Count; ++i)
        {
            m_ItemCtrlList[i].SyncBreathing();
        }
    }
}
