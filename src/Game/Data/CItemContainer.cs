/*
 * Keeps a list of CItem and answers questions about it. Item counts are split by the bound flag
 * and summed by item table id. Items can be looked up by guid or by equipment slot, and the
 * container gives the worn rings, a star total and the free places. Every query walks the same
 * m_Items list. GetList returns that list object itself, so items a caller adds or removes through
 * it change what every later query sees.
 */
using System.Collections.Generic;

namespace Games.Item
{
    // a pack of items (the bag): its items, its size, and counts by item table id
    public class CItemContainer
    {
        readonly List<CItem> m_Items = new List<CItem>();

        public int ContainerSize { get; set; }

        public List<CItem> GetList()
        {
            return m_Items;
        }

        public int GetItemCountByDataId(int dataId)
        {
            // Every item's BindFlag is either true or false, so the bound and unbound counts cover
            // each matching item once. Example: two bound stacks of 5 and one unbound stack of 3
            // give 10 + 3 = 13.
            return GetBindItemCountByDataId(dataId) + GetUnBindItemCountByDataId(dataId);
        }

        public int GetBindItemCountByDataId(int dataId)
        {
            return Count(dataId, true);
        }

        public int GetUnBindItemCountByDataId(int dataId)
        {
            return Count(dataId, false);
        }

        public CItem GetItemByGuid(long guid)
        {
            // List.Find returns the first item with that guid, or null when none matches.
            return m_Items.Find(item => item.ItemGuid == guid);
        }

        // the worn item of an equipment slot (Tab_EquipAttr.Component)
        public CItem GetEquipedItemByComponent(int component)
        {
            // Items with no Tab_EquipAttr row for their ItemId are skipped. If two items share a
            // slot, the first one in list order is returned.
            return m_Items.Find(item => item.GetEquipAttrTab != null && item.GetEquipAttrTab.Component == component);
        }

        // the worn rings, in a pooled list
        public List<CItem> GetEquipedRings()
        {
            var rings = MyListPool<CItem>.Get();
            foreach (var item in m_Items)
            {
                // An item counts as a ring when its slot is either of the two ring points, so both
                // worn rings end up in the list.
                if (item.GetEquipAttrTab != null && (item.GetEquipAttrTab.Component == (int)EEquipPoint.EEquip_JieZhiFrist || item.GetEquipAttrTab.Component == (int)EEquipPoint.EEquip_JieZhiSec))
                {
                    rings.Add(item);
                }
            }
            return rings;
        }

        // the stars of all the worn items
        public int GetEquipStarCount()
        {
            int count = 0;
            foreach (var item in m_Items)
            {
                // Sums StartCount over every item in the container, whatever its slot. An empty
                // container gives 0.
                count += item.StartCount;
            }
            return count;
        }

        // the free places left
        public int GetCanContainerSize()
        {
            // The result is not clamped. Example: ContainerSize 100 with 37 items gives 63, and
            // more items than ContainerSize gives a negative number.
            return ContainerSize - m_Items.Count;
        }

        int Count(int dataId, bool bind)
        {
            int count = 0;
            foreach (var item in m_Items)
            {
                // Adds ItemCount, not 1, so a stack counts for its full amount.
                if (item.ItemId == dataId && item.BindFlag == bind)
                {
                    count += item.ItemCount;
                }
            }
            return count;
        }
    }
}
