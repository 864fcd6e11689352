/*
 * Table row: an Id, lists of item ids and item counts, and a Url string.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_CommunityBase
    {
        public int Id { get; set; }
        public List<int> ItemIDList { get; set; }
        public List<int> ItemNumList { get; set; }
        public string Url { get; set; }
    }
}
