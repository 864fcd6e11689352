/*
 * Table row keyed by CombatPetBaseId, with a stage's type, name and an ItemListList of ints.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_CombatPetScene
    {
        public int CombatPetBaseId { get; set; }
        public int StageType { get; set; }
        public string StageName { get; set; }
        public List<int> ItemListList { get; set; }
    }
}
