/*
 * a CombatPetBase row under its ID: a CopySceneId and a MinLvl.
 */
namespace Shark
{
    public class Tab_CombatPetBase
    {
        public int ID { get; set; }
        public int CopySceneId { get; set; }
        public int MinLvl { get; set; }
    }
}
