using System.Collections.Generic;

// the combat-pet copy scene's stages: the stars won in each, the stage chosen and the one that is open next
public class CombatPetData
{
    public List<CombatPetCopySceneIdAndStar> m_CombatPetCopyData = new List<CombatPetCopySceneIdAndStar>();
    public int m_SelectStageType;
    public int m_SelectStageIndex;
    public int m_LockStageType;
    public int m_LockStageIndex;
}

public class CombatPetCopySceneIdAndStar
{
    public int StageId;
    public int nStarNum;
}
