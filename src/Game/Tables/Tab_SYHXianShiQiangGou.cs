/*
 * a SYHXianShiQiangGou row: three integer lists, RMBList, LimitNumList and ItemIdList, under one
 * Id.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_SYHXianShiQiangGou
    {
        public int Id { get; set; }
        public List<int> RMBList { get; set; }
        public List<int> LimitNumList { get; set; }
        public List<int> ItemIdList { get; set; }
    }
}
