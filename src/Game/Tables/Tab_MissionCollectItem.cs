/*
 * a MissionCollectItem row that carries nothing but its integer Id.
 */
namespace Shark
{
    public class Tab_MissionCollectItem
    {
        public int Id { get; set; }
    }
}
