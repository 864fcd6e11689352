/*
 * an ActivityPray row: a TriggerId, WorldLvMin and WorldLvMax bounds, and a PrayScore.
 */
namespace Shark
{
    public class Tab_ActivityPray
    {
        public int Id { get; set; }
        public int TriggerId { get; set; }
        public int WorldLvMin { get; set; }
        public int WorldLvMax { get; set; }
        public int PrayScore { get; set; }
    }
}
