/*
 * Table row for an occupation: its role base id, skill list, and default and female model ids.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_OccupationBase
    {
        public int Id { get; set; }
        public int RoleBaseId { get; set; }
        public List<int> SkillList { get; set; }
        public int DefaultModel { get; set; }
        public int FemaleModel { get; set; }
    }
}
