/*
 * a Preload row: a Path with IsNewborn and MenPaiId values.
 */
namespace Shark
{
    public class Tab_Preload
    {
        public int Id { get; set; }
        public bool IsNewborn { get; set; }
        public int MenPaiId { get; set; }
        public string Path { get; set; }
    }
}
