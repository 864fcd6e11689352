/*
 * holds an Id and two settable integer lists, AttrIdList and AttrValueList.
 */
using System.Collections.Generic;

namespace Shark
{
    // a SiXiang suit stage's attributes
    public class Tab_SiXiangSuit
    {
        public int Id { get; set; }
        public List<int> AttrIdList { get; set; }
        public List<int> AttrValueList { get; set; }
    }
}
