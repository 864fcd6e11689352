/*
 * Table row for a model: its animation, character model, start effect, end effect and skill ids.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_BloodPossessedModel
    {
        public int Id { get; set; }
        public int AnimID { get; set; }
        public int CharModelID { get; set; }
        public int EffectID { get; set; }
        public int EndEffectID { get; set; }
        public List<int> SkillIDList { get; set; }
    }
}
