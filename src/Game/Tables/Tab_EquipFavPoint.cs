namespace Shark
{
    // a slot of the favourite sets: whether it is locked
    public class Tab_EquipFavPoint
    {
        public int Id { get; set; }
        public bool Lock { get; set; }
    }
}
