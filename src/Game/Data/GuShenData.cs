using System.Collections.Generic;

// the GuShen (old god) equipment and diamonds in the player's GuShen bag
public class GuShenData
{
    public List<WELTATROOldGodItemUnit> BagItemList = new List<WELTATROOldGodItemUnit>();
    public List<WELTATROOldGodDiamondUnit> DiamondList = new List<WELTATROOldGodDiamondUnit>();

    // how many diamonds of this table id, bound or not, the bag holds
    public int GetDiamondBindCountById(int id, bool bBind)
    {
        int count = 0;
        for (int i = 0; i < DiamondList.Count; i++)
        {
            if (DiamondList[i].Id == id && DiamondList[i].Bind == bBind)
            {
                count++;
            }
        }
        return count;
    }
}
