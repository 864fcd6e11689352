/*
 * Table row keyed by rankMin, holding lists of item ids and item counts.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_DailyRankBonus
    {
        public int rankMin { get; set; }
        public List<int> ItemIDList { get; set; }
        public List<int> ItemNumList { get; set; }
    }
}
