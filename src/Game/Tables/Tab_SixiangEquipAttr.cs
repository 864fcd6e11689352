namespace Shark
{
    // a SiXiang equipment item: Type 1 the role's, 2 the mount's; Component = suit * 10 + slot
    public class Tab_SixiangEquipAttr
    {
        public int Id { get; set; }
        public int Type { get; set; }
        public int Component { get; set; }
        public int JieLvl { get; set; }
        public int StarCount { get; set; }
        public int SuitId { get; set; }
    }
}
