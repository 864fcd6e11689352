namespace Shark
{
    // a ChongJi gift: its bit in the award mission data and the product that buys it
    public class Tab_ChongJiGift
    {
        public int Id { get; set; }
        public int MDIndex { get; set; }
        public int RmbId { get; set; }
    }
}
