/*
 * Row carrying only an Id; no other column exists.
 */
namespace Shark
{
    public class Tab_XingYuPaiHang
    {
        public int Id { get; set; }
    }
}
