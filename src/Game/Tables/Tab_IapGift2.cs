/*
 * Table row: an Id, a Type, a list of RmbId ints and one allBuyRmbId.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_IapGift2
    {
        public int Id { get; set; }
        public int Type { get; set; }
        public List<int> RmbIdList { get; set; }
        public int allBuyRmbId { get; set; }
    }
}
