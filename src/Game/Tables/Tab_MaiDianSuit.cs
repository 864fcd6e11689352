/*
 * a MaiDianSuit row under its ID: System, an integer ItemList, and the Switch, OpenServerDay and
 * Conditon integers.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_MaiDianSuit
    {
        public int ID { get; set; }
        public int System { get; set; }
        public List<int> ItemList { get; set; }
        public int Switch { get; set; }
        public int OpenServerDay { get; set; }
        public int Conditon { get; set; }
    }
}
