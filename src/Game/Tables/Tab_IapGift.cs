/*
 * Table row: an Id, an IapId and a list of RmbId ints.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_IapGift
    {
        public int Id { get; set; }
        public int IapId { get; set; }
        public List<int> RmbIdList { get; set; }
    }
}
