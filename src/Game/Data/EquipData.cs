using System.Collections.Generic;
using Games.Item;

// the equipment sets: the stars before and after a change, the favourite sets (index 0 the gold suit) and which one is shown
public class SuitEquipData
{
    public int OldStarCount;
    public int NewStarCount;
    public int CurrentFavIndex;
    public List<CollectionSuitEquip> CollectionSuitEquipList = new List<CollectionSuitEquip>();

    public CItemContainer GetSuitEquipData(int index)
    {
        return index >= 0 && index < CollectionSuitEquipList.Count ? CollectionSuitEquipList[index].SuitEquipPack : null;
    }

    // a worn item shows a shadow when it is not the player's own (it only shows the set)
    public bool IsShowEquipShadow(int slot, long guid)
    {
        return GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(guid) == null;
    }

    // an item of the favourite set shows a shadow when the set shown does not hold it
    public bool IsShowCollectEquipShadow(long guid)
    {
        var pack = GetSuitEquipData(CurrentFavIndex);
        return pack == null || pack.GetItemByGuid(guid) == null;
    }
}

public class CollectionSuitEquip
{
    public CItemContainer SuitEquipPack = new CItemContainer();
}

// the star souls (XingHun): the one chosen
public class XingHunData
{
    public int XingHunSelectId = -1;
}

// the activity avatar worn (-1 none)
public class ActivityAvatarData
{
    public int CurActiveActivityAvatarId = -1;
}

// the pets: the mounts the player has
public class PetData
{
    public List<int> ActiveMountList = new List<int>();

    public bool IsActiveMount(int mountId)
    {
        return ActiveMountList.Contains(mountId);
    }
}

// the bag's sizes
public class GameDefines
{
    public const int BagMaxUnlock = 100;
}
