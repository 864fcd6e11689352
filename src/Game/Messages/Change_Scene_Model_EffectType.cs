/*
 * Enum with a single named value, CSMET_Fly = 1, so its default value 0 has no name.
 */
namespace Shark
{
  public enum Change_Scene_Model_EffectType
  {
    CSMET_Fly = 1,
  }
}
