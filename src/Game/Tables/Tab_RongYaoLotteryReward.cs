namespace Shark
{
    // a RongYao lottery point reward: its activity (Index), its bit (RewardIndex) and the points it needs
    public class Tab_RongYaoLotteryReward
    {
        public int Id { get; set; }
        public int Index { get; set; }
        public int RewardIndex { get; set; }
        public int PointLimit { get; set; }
    }
}
