using System.Collections.Generic;

namespace Shark
{
    // a red packet of the BaiWanHaoLi gift: type 1 opens at a level, type 2 after days of login (charLv)
    public class Tab_BaiWanHaoLi
    {
        public int Id { get; set; }
        public int type { get; set; }
        public int charLv { get; set; }
        public int RewardShowItemId { get; set; }
        public List<int> RewardItemIdList { get; set; }
        public List<int> RewardItemNumList { get; set; }
    }
}
