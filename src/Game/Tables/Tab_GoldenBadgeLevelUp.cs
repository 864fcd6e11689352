namespace Shark
{
    // a badge's level (id = badge id * 10000 + level): the items it costs
    public class Tab_GoldenBadgeLevelUp
    {
        public int Id { get; set; }
        public int CostItemId { get; set; }
        public int CostItemCount { get; set; }
    }
}
