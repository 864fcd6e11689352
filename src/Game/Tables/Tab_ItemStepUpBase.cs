/*
 * an ItemStepUpBase row that carries nothing but its integer Id.
 */
namespace Shark
{
    public class Tab_ItemStepUpBase
    {
        public int Id { get; set; }
    }
}
