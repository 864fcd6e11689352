using System.Collections.Generic;

namespace Shark
{
    // a soul power's step (id = soul power id * 1000 + step): the attributes it gives
    public class Tab_SoulPowerJieUp
    {
        public int Id { get; set; }
        public List<int> AttrIdList { get; set; }
        public List<int> AttrValueList { get; set; }
    }
}
