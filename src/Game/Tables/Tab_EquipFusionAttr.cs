using System.Collections.Generic;

namespace Shark
{
    // a fusion suit's attributes, id = suit id * 100 + part
    public class Tab_EquipFusionAttr
    {
        public int Id { get; set; }
        public List<int> AttrIdList { get; set; }
        public List<int> AttrValueList { get; set; }
    }
}
