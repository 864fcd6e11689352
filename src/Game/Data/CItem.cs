using Shark;

namespace Games.Item
{
    // an item as the screens show it: which row of the item table, which one, how many, its stars and whether it is bound
    public class CItem
    {
        public long ItemGuid { get; set; }
        public int ItemId { get; set; } = -1;
        public int ItemCount { get; set; }
        public int StartCount { get; set; }
        public bool BindFlag { get; set; }

        public CItem()
        {
        }

        public Tab_EquipAttr GetEquipAttrTab
        {
            get { return DataInstance<Tab_EquipAttr>.Instance.GetDataById(ItemId); }
        }

        public CItem(WELTATROEquipItem item)
        {
            ItemGuid = item.ItemGuid;
            ItemId = item.ItemId;
            ItemCount = 1;
            StartCount = item.StarCount;
            BindFlag = item.ItemBind;
        }

        public void CleanUp()
        {
            ItemGuid = 0;
            ItemId = -1;
            ItemCount = 0;
            StartCount = 0;
            BindFlag = false;
        }

        // the item classes (Tab_CommonItem.ClassID) the code singles out
        public enum EItemType
        {
            X_TianWenZhiTan = 30,
        }
    }
}
