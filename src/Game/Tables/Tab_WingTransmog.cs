/*
 * Wing model id list per Id; null until assigned.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_WingTransmog
    {
        public int Id { get; set; }
        public List<int> WingModelIDList { get; set; }
    }
}
