namespace Shark
{
    // a fusion (HuoLian) equipment suit
    public class Tab_EquipFusionBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
