/*
 * an EquipCompoundType row that carries nothing but its integer Id.
 */
namespace Shark
{
    public class Tab_EquipCompoundType
    {
        public int Id { get; set; }
    }
}
