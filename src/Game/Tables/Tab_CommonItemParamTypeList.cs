/*
 * Table row: an Id and its list of param type ints.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_CommonItemParamTypeList
    {
        public int Id { get; set; }
        public List<int> ParamTypeList { get; set; }
    }
}
