/*
 * Rebuilds one of the player's item containers from a GC_UPDATE_CONTAINER message, and
 * ContainerType picks which one. The backpack and the equip pack are CItemContainers that SetItems
 * clears and refills. The two SiXiang lists and the GuShen list are replaced by new lists of their
 * own item types, built from each unit's guid and id. Only the backpack and the two SiXiang bags
 * fire an update event.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;

// the items of one of the player's bags: the bag, the worn equipment, the SiXiang bags, the GuShen bag
public class GC_UPDATE_CONTAINERHandler
{
    public static void Execute(object msg)
    {
        GC_UPDATE_CONTAINER data = msg as GC_UPDATE_CONTAINER;
        if (data == null)
        {
            return;
        }
        PlayerData player = GameManager.gameManager.PlayerDataPool;
        // A container type with no case here leaves every container unchanged.
        switch ((GC_UPDATE_CONTAINER.EContainerType)data.ContainerType)
        {
            case GC_UPDATE_CONTAINER.EContainerType.BackPack:
                SetItems(player.BackPack, data.ItemList);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateItem);
                break;
            case GC_UPDATE_CONTAINER.EContainerType.EquipPack:
                SetItems(player.EquipPack, data.ItemList);
                break;
            case GC_UPDATE_CONTAINER.EContainerType.SiXiangBag:
                // ConvertAll keeps ItemList's order and length but carries only the guid and id,
                // so item counts are lost.
                player.SiXiangData.SiXiangBagList = data.ItemList.ConvertAll(item => new WELTATROEquipItem { ItemGuid = item.Guid, ItemId = item.Id });
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSXBagList);
                break;
            case GC_UPDATE_CONTAINER.EContainerType.SiXiangPetBag:
                player.SiXiangData.SiXiangPetList = data.ItemList.ConvertAll(item => new WELTATROEquipItem { ItemGuid = item.Guid, ItemId = item.Id });
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSXPetBagList);
                break;
            case GC_UPDATE_CONTAINER.EContainerType.GuShenBag:
                player.GuShenData.BagItemList = data.ItemList.ConvertAll(item => new WELTATROOldGodItemUnit { Guid = item.Guid, Id = item.Id });
                break;
        }
    }

    /// <summary>
    /// The list is cleared first, so the pack ends up holding exactly the message's items in order,
    /// with guid, id and count; an empty list empties the pack.
    /// </summary>
    static void SetItems(CItemContainer pack, List<WELTATROItemUnit> items)
    {
        pack.GetList().Clear();
        foreach (WELTATROItemUnit item in items)
        {
            pack.GetList().Add(new CItem { ItemGuid = item.Guid, ItemId = item.Id, ItemCount = item.Count });
        }
    }
}
