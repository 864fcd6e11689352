/*
 * a RankBase row that carries nothing but its integer ID.
 */
namespace Shark
{
    public class Tab_RankBase
    {
        public int ID { get; set; }
    }
}
