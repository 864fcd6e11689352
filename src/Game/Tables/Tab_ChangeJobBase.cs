/*
 * a ChangeJobBase row: an integer Id and its AdvancedName string.
 */
namespace Shark
{
    public class Tab_ChangeJobBase
    {
        public int Id { get; set; }
        public string AdvancedName { get; set; }
    }
}
