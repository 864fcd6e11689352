/*
 * an AttrBase row: an integer Id and its Name string.
 */
namespace Shark
{
    public class Tab_AttrBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
