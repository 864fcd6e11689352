/*
 * a MissionBase row that carries nothing but its integer Id.
 */
namespace Shark
{
    public class Tab_MissionBase
    {
        public int Id { get; set; }
    }
}
