namespace Games.Item
{
    // an item as the screens show it: which row of the item table and how many
    public class CItem
    {
        public int ItemId { get; set; } = -1;
        public int ItemCount { get; set; }

        // the item classes (Tab_CommonItem.ClassID) the code singles out
        public enum EItemType
        {
            X_TianWenZhiTan = 30,
        }
    }
}
