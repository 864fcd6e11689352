/*
 * Reports the player's tactical-level tier as the current rate against the target row's GoalNum.
 */
using Shark;
using Games.GlobeDefine;
using Games.Mission;

public class AnalyzeLogicWarPet : AnalyzeLogic
{
    public AnalyzeLogicWarPet()
    {
        InitAnalyze(EAnalyzeLogiceId.ID_WarPet);
    }

    public override string GetCurRate(Tab_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate();
        CurStrengthenBaseData = vTargetBase;
        // Tactical level 17 gives (17 - 1) / 8 = 2, and levels 1 to 8 give 0.
        int curValue = (GameManager.gameManager.PlayerDataPool.WarPetData.GetTacticalLevel() - 1) / 8;    //兵符等级每8级一档属性
        return SetCurRate(curValue, CurStrengthenBaseData.GoalNum.ToString());
    }
}
