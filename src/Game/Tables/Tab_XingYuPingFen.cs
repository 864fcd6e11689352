/*
 * Another single-column table: each row is just its Id.
 */
namespace Shark
{
    public class Tab_XingYuPingFen
    {
        public int Id { get; set; }
    }
}
