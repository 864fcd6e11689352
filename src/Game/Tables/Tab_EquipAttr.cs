namespace Shark
{
    // an equipment item: its slot (EEquipPoint)
    public class Tab_EquipAttr
    {
        public int Id { get; set; }
        public int Component { get; set; }
    }
}
