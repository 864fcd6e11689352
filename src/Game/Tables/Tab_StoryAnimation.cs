/*
 * a StoryAnimation row: an Id and an IsOccupationDiff flag.
 */
namespace Shark
{
    public class Tab_StoryAnimation
    {
        public int Id { get; set; }
        public bool IsOccupationDiff { get; set; }
    }
}
