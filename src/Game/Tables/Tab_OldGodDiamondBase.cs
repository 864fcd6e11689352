namespace Shark
{
    public class Tab_OldGodDiamondBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
    }
}
