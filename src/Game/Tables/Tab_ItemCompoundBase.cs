using System.Collections.Generic;

namespace Shark
{
    // a compound: the item made, the items it takes and how many, its cost in a money type, the level it shows from (-1 always)
    public class Tab_ItemCompoundBase
    {
        public int ID { get; set; }
        public int CompoundID { get; set; }
        public List<int> RequireIDList { get; set; }
        public List<int> RequireNumList { get; set; }
        public int CostType { get; set; }
        public int CostValue { get; set; }
        public int LevelVisible { get; set; }
    }
}
