/*
 * Reward row reduced to its Id; it has no fields beyond.
 */
namespace Shark
{
    public class Tab_XingYuReward
    {
        public int Id { get; set; }
    }
}
