/*
 * a MissionBonus row that carries nothing but its integer Id.
 */
namespace Shark
{
    public class Tab_MissionBonus
    {
        public int Id { get; set; }
    }
}
