using System.Collections.Generic;
using Shark;

// the AncientSeal hunt: the player's hunt level, the seals by level, the shop's items by tab id
public class AcTreasureHuntData
{
    public int UserLevel;
    public int ShopEndTime;
    public int CurSelectedIndex = -1;
    public bool IsReset;
    public Dictionary<int, AncientShopItemData> ShopItems = new Dictionary<int, AncientShopItemData>();
    public List<AncientSealUnit> HuntUnits = new List<AncientSealUnit>();

    public void SyncAcHuntShopItem(AncientShopItemData item)
    {
        ShopItems[item.TabId] = item;
    }

    public void SyncAcHuntUserLV(int level)
    {
        UserLevel = level;
    }

    public void SyncAcHuntTotalData(List<AncientSealUnit> units)
    {
        HuntUnits = new List<AncientSealUnit>(units);
    }

    // the seal of the unit's level is replaced, or added
    public void SyncAcHuntingData(AncientSealUnit unit)
    {
        int index = HuntUnits.FindIndex(u => u.TreasureLevel == unit.TreasureLevel);
        if (index >= 0)
        {
            HuntUnits[index] = unit;
        }
        else
        {
            HuntUnits.Add(unit);
        }
    }

    // the seal found at a level, -1 when none
    public int GetHuntId(int level)
    {
        AncientSealUnit unit = HuntUnits.Find(u => u.TreasureLevel == level);
        return unit != null ? unit.TreasureId : -1;
    }
}
