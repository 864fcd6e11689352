/*
 * a GoldenBadgeBase row that carries nothing but its integer Id.
 */
namespace Shark
{
    public class Tab_GoldenBadgeBase
    {
        public int Id { get; set; }
    }
}
