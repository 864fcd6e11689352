/*
 * Table row for an equipment star effect: its star count, an exclusion id and a mount point, plus
 * lists of effect paths, light colours and powers, and rim colours, powers and widths. Colours are
 * stored as strings, while powers and widths are floats.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Tab_EquipStarEffect
    {
        public int Id { get; set; }
        public int StarCount { get; set; }
        public int ExclusionId { get; set; }
        public string MountPoint { get; set; }
        public List<string> EffectPathList { get; set; }
        public List<string> LightColorList { get; set; }
        public List<float> LightPowerList { get; set; }
        public List<string> RimbColorList { get; set; }
        public List<float> RimbPowerList { get; set; }
        public List<float> RimbWidthList { get; set; }
    }
}
