/*
 * an OldGodDiamondBase row that carries nothing but its integer Id.
 */
namespace Shark
{
    public class Tab_OldGodDiamondBase
    {
        public int Id { get; set; }
    }
}
