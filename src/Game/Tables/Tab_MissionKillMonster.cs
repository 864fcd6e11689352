/*
 * a MissionKillMonster row that carries nothing but its integer Id.
 */
namespace Shark
{
    public class Tab_MissionKillMonster
    {
        public int Id { get; set; }
    }
}
