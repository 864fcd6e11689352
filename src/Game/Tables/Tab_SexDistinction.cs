/*
 * a SexDistinction row: MaleStartEffectList and FemaleStartEffectList integer lists, plus a
 * MaleSoundID and a FemaleSoundID.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_SexDistinction
    {
        public int Id { get; set; }
        public List<int> MaleStartEffectList { get; set; }
        public List<int> FemaleStartEffectList { get; set; }
        public int MaleSoundID { get; set; }
        public int FemaleSoundID { get; set; }
    }
}
