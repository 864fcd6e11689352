/*
 * A treasure-hunt shop row: the item and count offered, its name, discount, two prices, money type
 * and a limit count.
 */
namespace Shark
{
    public class Tab_TreasureHuntShopItem
    {
        public int Id { get; set; }
        public string GiftName { get; set; }
        public int Discount { get; set; }
        public int ItemId { get; set; }
        public int ItemNum { get; set; }
        public int Price { get; set; }
        public int CcurPrice { get; set; }
        public int MoneyType { get; set; }
        public int LimitItemNum { get; set; }
    }
}
