/*
 * a TreasureHuntMissions row: Name, LogicType, StrId, UIInfoId, RewardItem and RewardCount under
 * its Id.
 */
namespace Shark
{
    public class Tab_TreasureHuntMissions
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int LogicType { get; set; }
        public int StrId { get; set; }
        public int RewardItem { get; set; }
        public int RewardCount { get; set; }
        public int UIInfoId { get; set; }
    }
}
