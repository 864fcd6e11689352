/*
 * Table row: an Id and its list of effect ids.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_ActivityShowBase
    {
        public int Id { get; set; }
        public List<int> EffectIDList { get; set; }
    }
}
