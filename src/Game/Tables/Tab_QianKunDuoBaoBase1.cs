using System.Collections.Generic;

namespace Shark
{
    // a QianKun DuoBao (GM HaoLi) reward row of a MenPai: its reward ids
    public class Tab_QianKunDuoBaoBase1
    {
        public int Id { get; set; }
        public int MenPai { get; set; }
        public List<int> RewItemListList { get; set; }
    }
}
