using System.Collections.Generic;

namespace Shark
{
    // a soul power's attributes: what each level adds
    public class Tab_SoulPowerLevelUp
    {
        public int Id { get; set; }
        public List<int> AttrIdList { get; set; }
        public List<int> AttrValueList { get; set; }
    }
}
