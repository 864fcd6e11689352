/*
 * Table row of a suit: name, icon, quantity, item ids, and hair, clothes and weapon lists that
 * CollectSuitUILogic indexes by MenPai / 10 - 1, so MenPai 20 gives index 1.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_TaoZhuangBase
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Icon { get; set; }
        public int Quantity { get; set; }
        public List<int> ItemIdList { get; set; }
        public List<int> MenPaiHairList { get; set; }
        public List<int> MenPaiClothesList { get; set; }
        public List<int> MenPaiWeaponList { get; set; }
    }
}
