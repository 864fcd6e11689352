using System.Collections.Generic;

namespace Shark
{
    // a tab of a compound page: its name, its compound rows (Tab_ItemCompoundBase ids, -1 none), the page it belongs to
    public class Tab_ItemCompoundType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<int> CompoundIDList { get; set; }
        public int SecondPage { get; set; }
    }
}
