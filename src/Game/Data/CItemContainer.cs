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

        // the free places left
        public int GetCanContainerSize()
        {
            return ContainerSize - m_Items.Count;
        }

        int Count(int dataId, bool bind)
        {
            int count = 0;
            foreach (var item in m_Items)
            {
                if (item.ItemId == dataId && item.BindFlag == bind)
                    count += item.ItemCount;
            }
            return count;
        }
    }
}
