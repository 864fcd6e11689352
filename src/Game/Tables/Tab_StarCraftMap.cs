namespace Shark
{
    public class Tab_StarCraftMap
    {
        public int Id { get; set; }
    }
}
