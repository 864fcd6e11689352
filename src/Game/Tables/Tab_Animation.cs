/*
 * Table row: an animation's Id, AinmName, SoundID and StartEffectList.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_Animation
    {
        public int Id { get; set; }
        public string AinmName { get; set; }
        public int SoundID { get; set; }
        public List<int> StartEffectList { get; set; }
    }
}
