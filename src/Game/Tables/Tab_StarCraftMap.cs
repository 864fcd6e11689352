/*
 * a StarCraftMap row: an Id with its Group and StarType.
 */
namespace Shark
{
    public class Tab_StarCraftMap
    {
        public int Id { get; set; }
        public int Group { get; set; }
        public int StarType { get; set; }
    }
}
