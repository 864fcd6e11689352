/*
 * a SkillEx row: an Id and its SatrtMotionId integer.
 */
namespace Shark
{
    public class Tab_SkillEx
    {
        public int Id { get; set; }
        public int SatrtMotionId { get; set; }
    }
}
