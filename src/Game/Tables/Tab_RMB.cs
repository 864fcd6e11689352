namespace Shark
{
    public class Tab_RMB
    {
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
    }
}
