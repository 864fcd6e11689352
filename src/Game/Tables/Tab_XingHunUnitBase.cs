namespace Shark
{
    // a star soul: the item that shows it
    public class Tab_XingHunUnitBase
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
    }
}
