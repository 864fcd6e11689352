/*
 * a MissionGuide row that carries nothing but its integer Id.
 */
namespace Shark
{
    public class Tab_MissionGuide
    {
        public int Id { get; set; }
    }
}
