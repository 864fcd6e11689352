using System.Collections.Generic;

namespace Shark
{
    // a SiXiang suit: its name, its active count, its stage attribute rows (Tab_SiXiangSuit ids, -1 none)
    public class Tab_SiXiangSuitInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ActiveCount { get; set; }
        public List<int> SuitIDList { get; set; }
    }
}
