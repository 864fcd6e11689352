namespace Shark
{
    public class Tab_CommonItem
    {
        public int Id { get; set; }
        public int ClassID { get; set; }
    }
}
