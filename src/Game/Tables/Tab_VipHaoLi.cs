/*
 * A VIP reward row of five lists: reward ids, reward numbers, tasks, UI info ids, parameter ids;
 * each stays null until assigned.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_VipHaoLi
    {
        public int Id { get; set; }
        public List<int> RewardIDList { get; set; }
        public List<int> RewardNumberList { get; set; }
        public List<string> TaskList { get; set; }
        public List<int> UiInfoIdList { get; set; }
        public List<int> ParamIdList { get; set; }
    }
}
