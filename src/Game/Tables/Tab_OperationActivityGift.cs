namespace Shark
{
    // an operation-activity gift: its stage (ID % 100), the recharge it needs (Param), its mission data, kind and product
    public class Tab_OperationActivityGift
    {
        public int ID { get; set; }
        public int Param { get; set; }
        public int MDId { get; set; }
        public int Type { get; set; }
        public int BuyType { get; set; }
        public int RMBID { get; set; }
    }
}
