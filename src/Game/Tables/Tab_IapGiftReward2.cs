/*
 * Table row: an Id, an int infor and lists of item ids and item counts.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_IapGiftReward2
    {
        public int Id { get; set; }
        public int infor { get; set; }
        public List<int> ItemIdList { get; set; }
        public List<int> ItemCountList { get; set; }
    }
}
