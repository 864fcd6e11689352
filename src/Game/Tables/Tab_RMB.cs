/*
 * Table row of a purchasable product. It holds three prices (Price, PriceUS, PriceSDK), platform
 * product id strings, refresh and limit values, and shop and YuanBao amounts. It also holds the
 * level and VIP limits for buying it and for showing it.
 */
namespace Shark
{
    public class Tab_RMB
    {
        /// <summary>
        /// Returns DataInstance&lt;Tab_RMB&gt;.Instance, so callers can reach the table through
        /// Tab_RMB itself.
        /// </summary>
        public static DataInstance<Tab_RMB> Instance
        {
            get { return DataInstance<Tab_RMB>.Instance; }
        }

        public int ID { get; set; }
        public int Price { get; set; }
        public int ChannelType { get; set; }
        public string PlatformProductId { get; set; }
        public int PriceUS { get; set; }
        public int PriceSDK { get; set; }
        public int IsCanVoucherUse { get; set; }
        public int RefreshType { get; set; }
        public int MDId { get; set; }
        public int LimitValue { get; set; }
        public string Name { get; set; }
        public int ShopId { get; set; }
        public int TianYu { get; set; }
        public string AOSProductId { get; set; }
        public string AOS9SProductId { get; set; }
        public int BuyLevelLimit { get; set; }
        public int BuyVipLimit { get; set; }
        public int YuanBao { get; set; }
        public int ShowLevelLimit { get; set; }
        public int ShowVipLimit { get; set; }
    }
}
