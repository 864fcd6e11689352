using System.Collections.Generic;

// the blood LongHun suits: as GuiZeLingYuData, the active suit is the last of the active list
public class LongHunData
{
    private int m_CurSuitId = -1;
    public int OldSuitId { get; set; }
    private readonly List<int> m_ActiveList = new List<int>();

    public int CurSuitId
    {
        get { return m_CurSuitId; }
        set
        {
            // Every set records the prior value as OldSuitId, even when the value does not change.
            OldSuitId = m_CurSuitId;
            m_CurSuitId = value;
        }
    }

    public void Init(List<int> vActiveList, List<WELTATROMaiDianSuit> vSuitList)
    {
        // If either list is null, the old active list stays. vSuitList is only checked, never
        // kept.
        if (vActiveList == null || vSuitList == null)
        {
            return;
        }
        m_ActiveList.Clear();
        m_ActiveList.AddRange(vActiveList);
    }

    public void SetActiveId()
    {
        int oldSuitId = CurSuitId;
        // The pass leaves CurSuitId at the last id of the active list. An empty list leaves it as
        // it was.
        for (int i = 0; i < m_ActiveList.Count; i++)
        {
            if (CurSuitId != m_ActiveList[i])
            {
                CurSuitId = m_ActiveList[i];
            }
        }
        // Each set in the loop overwrote OldSuitId, so it is put back to the value from before the
        // pass.
        OldSuitId = oldSuitId;
    }
}

// the star soul (XingHun) suits: the suits and the active ones
public class MaiDianStarSoulPanelData
{
    public List<int> ActiveList = new List<int>();
    public List<WELTATROMaiDianSuit> SuitList = new List<WELTATROMaiDianSuit>();

    public void Init(List<int> vActiveList, List<WELTATROMaiDianSuit> vSuitList)
    {
        // The caller's lists are kept as they are, not copied.
        ActiveList = vActiveList;
        SuitList = vSuitList;
    }

    // a suit the server sends again replaces the one with its id; a new one is added
    public void UpdateData(List<WELTATROMaiDianSuit> vSuitList)
    {
        for (int i = 0; i < vSuitList.Count; i++)
        {
            // The first suit with the same id is the one replaced.
            int index = SuitList.FindIndex(s => s.Id == vSuitList[i].Id);
            if (index >= 0)
            {
                SuitList[index] = vSuitList[i];
            }
            else
            {
                SuitList.Add(vSuitList[i]);
            }
        }
    }
}
