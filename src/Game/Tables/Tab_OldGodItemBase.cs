/*
 * an OldGodItemBase row: an integer Id and its Name string.
 */
namespace Shark
{
    public class Tab_OldGodItemBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
