/*
 * Holds client-side state for one suit collection feature: the server-sent list of active suit
 * ids, the suit records, and the current and previous selected suit. Init copies incoming lists
 * into this object's own lists, and CleanUp empties them. The query methods combine these lists
 * with Tab_MaiDianSuit and Tab_MaiDianPart table rows and backpack item counts. Part ids carry the
 * level in their low digits, so parts are matched by dividing ids by 10 or 1000. The red-point
 * checks nest: CanShowGuiZeLingYuRedPoint asks CanShowSuitUnitRedPoint for each suit of system
 * 601, and that method ORs the upgrade, activation and level-up checks.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using Shark;

/// <summary>
/// 归则领域
/// </summary>
public class GuiZeLingYuData
{
    /// <summary>
    /// 当前激活的套装Id
    /// </summary>
    private int m_CurSuitId = 0;
    /// <summary>
    /// Only the CurSuitId setter writes this, storing the value being replaced. CleanUp writes the
    /// field directly, so resetting the current suit to -1 leaves OldSuitId unchanged.
    /// </summary>
    public int OldSuitId { get; set; }
    /// <summary>
    /// 已激活的套装Id
    /// </summary>
    private List<int> m_ActiveList;
    /// <summary>
    /// 套装数据
    /// </summary>
    private List<WELTATROMaiDianSuit> m_SuitList;

    /// <summary>
    /// 获取主界面对应右侧列表数据
    /// </summary>
    /// <returns></returns>
    public List<WELTATROMaiDianSuit> GetSuitLst()
    {
        // Returns the internal list itself, not a copy, so a caller that modifies it changes this
        // object's suit data.
        return m_SuitList;
    }

    public int CurSuitId
    {
        get { return m_CurSuitId; }
        set
        {
            // Recorded on every assignment, even when the new value equals the current one.
            OldSuitId = m_CurSuitId;
            m_CurSuitId = value;
        }
    }

    public GuiZeLingYuData()
    {
        m_ActiveList = new List<int>();
        m_SuitList = new List<WELTATROMaiDianSuit>();
        // Both lists must exist before this call because CleanUp clears them. CleanUp also starts
        // the current suit at -1 instead of the field initializer's 0.
        CleanUp();
    }

    public void CleanUp()
    {
        m_CurSuitId = -1;

        m_ActiveList.Clear();
        m_SuitList.Clear();
    }

    public void Init(List<int> vActiveList, List<WELTATROMaiDianSuit> vSuitList)
    {
        // If either argument is null, the method returns before any Clear, so both stored lists
        // keep their previous contents.
        if (vActiveList == null || vSuitList == null)
        {
            return;
        }
        m_ActiveList.Clear();
        m_SuitList.Clear();

        // AddRange copies the elements into this object's own lists, so later changes to the
        // caller's lists are not seen here.
        m_ActiveList.AddRange(vActiveList);
        m_SuitList.AddRange(vSuitList);
    }

    /// <summary>
    /// 设置当前激活套装Id
    /// </summary>
    public void SetActiveId()
    {
        if (m_ActiveList.Count > 0)
        {
            // Every differing entry is assigned in turn, so the loop ends with CurSuitId at the
            // last active id. For example, active list [3, 7] with current -1 gives CurSuitId 7
            // and OldSuitId 3. An empty list changes neither.
            for (int i = 0; i < m_ActiveList.Count; i++)
            {
                if (CurSuitId != m_ActiveList[i])
                {
                    CurSuitId = m_ActiveList[i];
                }
            }
        }
    }

    /// <summary>
    /// 套装是否可显示，vSuitId为Tab_MaiDianSuit表的套装Id
    /// </summary>
    /// <param name="vSuitId"></param>
    /// <returns></returns>
    public bool IsSuitCanShow(int vSuitId)
    {
        Tab_MaiDianSuit tabSuit = DataInstance<Tab_MaiDianSuit>.Instance.GetDataById(vSuitId);
        if (tabSuit == null)
        {
            return false;
        }

        // A suit whose System value differs is never shown by this method.
        if (tabSuit.System != 601)
        {
            return false;
        }

        bool isInBag = false;
        //检查是否在背包中
        for (int i = 0; i < tabSuit.ItemList.Count; i++)
        {
            // The level-0 row of each part names the item the part consumes. Owning any of those
            // items makes the suit visible, whatever the Switch rules below say.
            Tab_MaiDianPart tabPart =
                DataInstance<Tab_MaiDianPart>.Instance.GetDataById(GetSuitPartIdByLevel(tabSuit.ItemList[i], 0));
            if (tabPart == null)
            {
                continue;
            }

            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tabPart.PayItemID) > 0)
            {
                isInBag = true;
                break;
            }
        }
        if (isInBag)
        {
            return true;
        }
        //判断是否可显示状态
        bool isExistInList = false;
        switch (tabSuit.Switch)
        {
            case 1:
                {
                    // Only the date of the server open date is passed here, dropping the time of
                    // day. The player level must also reach Conditon. If either test fails, the
                    // code falls back to checking whether any part of the suit already has a level
                    // above 0.
                    if (TimeCheckHelp.IsAfterDays(
                        new System.DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month,
                        GameManager.gameManager.ServerCfg.ServerOpenDate.Day), tabSuit.OpenServerDay))
                    {
                        //1 达到等级 且 开服时间内，为：可显示的
                        isExistInList = GameManager.gameManager.PlayerDataPool.AttrData.Level >= tabSuit.Conditon;
                    }
                    //2.则默认查找是否激活套装中的部位
                    if (isExistInList == false)
                    {
                        for (int i = 0; i < tabSuit.ItemList.Count; i++)
                        {
                            var vTmp = GetPartUnit(tabSuit.ID, tabSuit.ItemList[i]);
                            if (vTmp != null && vTmp.Level > 0)
                            {
                                isExistInList = true;
                                break;
                            }
                        }
                    }
                    break;
                }
            case 2:
                {
                    // Mode 2 treats Conditon as a day count from the full open date, with no level
                    // check. Any other Switch value returns false.
                    isExistInList = TimeCheckHelp.IsAfterDays(GameManager.gameManager.ServerCfg.ServerOpenDate, tabSuit.Conditon);
                }
                break;
        }
        return isExistInList;
    }


    /// <summary>
    /// 获取套装部位等级Id
    /// </summary>
    /// <param name="vPartId">表Tab_MaiDianPart中的部位Id</param>
    /// <param name="vLevel">部位所处等级</param>
    /// <returns></returns>
    public int GetSuitPartIdByLevel(int vPartId, int vLevel)
    {
        // Integer division clears the last digit and the level takes its place. For example, part
        // 3057 with level 2 gives 3052. A level of 10 or more carries into the tens digit.
        return (vPartId / 10 * 10) + vLevel;
    }

    /// <summary>
    /// 根据表Tab_MaiDianPart中的部位Id获取套装部位的实际等级Id，若套装中不存在该部位，或表中未检索到活跃的套装部位id则返回-1，仅适用归则领域
    /// </summary>
    /// <param name="vSuitId">套装Id</param>
    /// <param name="vPartId">表Tab_MaiDianPart中的部位Id</param>
    /// <returns></returns>
    public int GetSuitPartLevelId(int vSuitId, int vPartId)
    {
        int nPartLevelId = -1;
        WELTATROMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null)
        {
            return nPartLevelId;
        }

        // If the row for vPartId is missing, the loop is skipped and -1 is returned.
        Tab_MaiDianPart tabPart = DataInstance<Tab_MaiDianPart>.Instance.GetDataById(vPartId);
        if (tabPart != null)
        {
            for (int i = 0; i < vSuit.Parts.Count; i++)
            {
                //百位数
                if (tabPart.IsLevelHundred)
                {
                    if (vSuit.Parts[i].Id / 1000 != vPartId / 1000)
                    {
                        continue;
                    }
                    nPartLevelId = vPartId / 1000 * 1000 + vSuit.Parts[i].Level;
                    break;
                }

                if (vSuit.Parts[i].Id / 10 == vPartId / 10)
                {
                    nPartLevelId = (vPartId / 10 * 10) + vSuit.Parts[i].Level;
                    break;
                }
            }
        }
        return nPartLevelId;
    }

    /// <summary>
    /// 返回一个套装单位归则领域
    /// </summary>
    /// <param name="vSuitId"></param>
    /// <returns></returns>
    public WELTATROMaiDianSuit GetSuitUnit(int vSuitId)
    {
        // Linear scan that returns the first suit with the id, or null when none is held.
        for (int i = 0; i < m_SuitList.Count; i++)
        {
            if (m_SuitList[i].Id == vSuitId)
            {
                return m_SuitList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 返回套装中的一个部位单位归则领域
    /// </summary>
    /// <param name="vSuitId"></param>
    /// <param name="vPartId"></param>
    /// <returns></returns>
    public WELTATROMaiDianPart GetPartUnit(int vSuitId, int vPartId)
    {
        WELTATROMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null || vSuit.Parts == null)
        {
            return null;
        }

        for (int i = 0; i < vSuit.Parts.Count; i++)
        {
            // Matches a stored part whose id agrees with vPartId in every digit but the last, so
            // any level form of the part id finds it.
            if (vSuit.Parts[i].Id / 10 == vPartId / 10)
            {
                return vSuit.Parts[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 归则领域是否可显示小红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowGuiZeLingYuRedPoint()
    {
        List<WELTATROMaiDianSuit> tmpSuitLst = GetSuitLst();
        for (int i = 0; i < tmpSuitLst.Count; i++)
        {
            // The first held suit of system 601 that has any red point ends the scan.
            Tab_MaiDianSuit tabSuit = DataInstance<Tab_MaiDianSuit>.Instance.GetDataById(tmpSuitLst[i].Id);
            if (tabSuit.System != 601)
            {
                continue;
            }
            if (CanShowSuitUnitRedPoint(tabSuit.ID))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 套装是否可显示小红点
    /// </summary>
    /// <param name="vSuitId"></param>
    /// <returns></returns>
    public bool CanShowSuitUnitRedPoint(int vSuitId)
    {
        if (GetSuitUnit(vSuitId) == null)
        {
            return false;
        }

        // These checks short-circuit: a later check runs only when the earlier ones return false.
        if (CanShowSuitUnitLvUpRedPoint(vSuitId) || CanShowSuitUnitActiveRedPoint(vSuitId) || CanLevelUp(vSuitId))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 套装是否可显示升级小红点
    /// </summary>
    /// <param name="vSuitId"></param>
    /// <returns></returns>
    public bool CanShowSuitUnitLvUpRedPoint(int vSuitId)
    {
        WELTATROMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null)
        {
            return false;
        }

        for (int i = 0; i < vSuit.Parts.Count; i++)
        {
            // Each stored part's own id is passed. CanShowPartUnitLvUpRedPoint then rebuilds the
            // id at that part's stored level.
            if (CanShowPartUnitLvUpRedPoint(vSuitId, vSuit.Parts[i].Id))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// part是否可显示升级小红点
    /// </summary>
    /// <param name="vSuitId"></param>
    /// <param name="vPartId"></param>
    /// <returns></returns>
    public bool CanShowPartUnitLvUpRedPoint(int vSuitId, int vPartId)
    {
        if (GetPartUnit(vSuitId, vPartId) == null)
        {
            return false;
        }

        // The id is rebuilt with the stored level, so PayItem and PayItemID come from the row for
        // the part's current level. A missing row, including a lookup of the -1 result, or a
        // negative PayItem gives no red point.
        int nPartLevelId = GetSuitPartLevelId(vSuitId, vPartId);
        Tab_MaiDianPart tabPart = DataInstance<Tab_MaiDianPart>.Instance.GetDataById(nPartLevelId);
        if (tabPart == null || tabPart.PayItem < 0)
        {
            return false;
        }

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tabPart.PayItemID) >= tabPart.PayItem)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 套装是否可显示激活小红点
    /// </summary>
    /// <param name="vSuitId"></param>
    /// <returns></returns>
    public bool CanShowSuitUnitActiveRedPoint(int vSuitId)
    {
        WELTATROMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null)
        {
            return false;
        }

        // An empty Parts list leaves isActiveAll true, so a level-0 suit with no parts still
        // reports an activation red point.
        bool isActiveAll = true;
        for (int i = 0; i < vSuit.Parts.Count; i++)
        {
            if (vSuit.Parts[i].Level < 1)
            {
                isActiveAll = false;
                break;
            }
        }

        // Only a suit still at level 0 whose parts all have level 1 or more qualifies.
        if (vSuit.Level == 0 && isActiveAll )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 套装是否可显示小红点
    /// </summary>
    /// <param name="vSuitId"></param>
    /// <returns></returns>
    public bool CanLevelUp(int vSuitId)
    {
        WELTATROMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null)
        {
            return false;
        }
        int haveCount = -1; 
        for (int i = 0; i < vSuit.Parts.Count; i++)
        {
         // The backpack is queried with the part id itself as the item data id. The upgrade red
         // point instead uses the row's PayItemID.
         haveCount =   GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vSuit.Parts[i].Id);
            // A -1 means no row exists for id + 1, so that part has no next level and is skipped.
            // For example, part 4003 whose row 4004 costs 5 returns true once 5 or more of item
            // 4003 are held.
            if(GetNextCount(vSuit.Parts[i].Id) < 0)
            {
                continue;
            }
            if (GetNextCount(vSuit.Parts[i].Id) <= haveCount)
            {
                return true;
            }
        }
        return false;
    }

    private int GetNextCount(int currid)
    {
        // The next level is the row at id + 1; for example, 2003 reads row 2004. That row's
        // PayItem is the cost, and -1 stands for no such row.
        var tabPart = Shark.DataInstance<Tab_MaiDianPart>.Instance.GetDataById(currid+1);
        if (tabPart == null)
        {
            return -1;
        }
        return tabPart.PayItem;
    }

}
