/*
 * Computes a soul-power combat score for a strengthen-analysis goal. GetCurRate stores the target
 * row, then passes the score and that row's GoalNum to SetCurRate. GetCombatValue builds the score
 * from every soul-power unit the player holds. Each unit adds its level-up attributes and its
 * step-up attributes, each weighted by the attribute's Ratio.
 */
using Shark;
using Games.GlobeDefine;
using System.Collections.Generic;

public class AnalyzeLogicSoulPowerCombatPower : AnalyzeLogic
{
    public AnalyzeLogicSoulPowerCombatPower()
    {
        InitAnalyze(EAnalyzeLogiceId.ID_SoulPowerCombatPower);
    }

    public override string GetCurRate(Tab_StrengthenBase vTargetBase = null)
    {
        base.GetCurRate();
        // vTargetBase must not be null, because its GoalNum is read after scoring.
        CurStrengthenBaseData = vTargetBase;
        int curValue = GetCombatValue();
        return SetCurRate(curValue, CurStrengthenBaseData.GoalNum.ToString());
    }

    private int GetCombatValue()
    {
        float count = 0;
        List<SoulPowerDataUnit> SoulPowerList = new List<SoulPowerDataUnit>();
        SoulPowerList.AddRange(GameManager.gameManager.PlayerDataPool.SoulPowerData.m_WELTATROSoulPowerData.PowerDataUnit);
        for (int i = 0; i < SoulPowerList.Count; ++i)
        {
            Tab_SoulPowerLevelUp cfgLevelUp = GameManager.gameManager.PlayerDataPool.SoulPowerData.GetSoulPowerLevelUpConfig(SoulPowerList[i].Id, SoulPowerList[i].Level);
            if (cfgLevelUp != null)
            {
                for (int j = 0; j < cfgLevelUp.AttrIdList.Count; ++j)
                {
                    Tab_AttrPowerBase attrRatio = DataInstance<Tab_AttrPowerBase>.Instance.GetDataById(cfgLevelUp.AttrIdList[j]);
                    if (attrRatio != null)
                    {
                        // Level-up values come from a helper that takes the unit level and index
                        // j, while step-up values below read AttrValueList directly at the same
                        // index.
                        int attrValue = GameManager.gameManager.PlayerDataPool.SoulPowerData.GetSoulPowerLevelUpAttrValue(cfgLevelUp, SoulPowerList[i].Level, j);
                        count += attrRatio.Ratio * attrValue;
                    }
                }
            }
            // Step-up rows are keyed by Id * 1000 + Step, so unit Id 12 at Step 3 reads row 12003.
            Tab_SoulPowerJieUp cfgJieUp = DataInstance<Tab_SoulPowerJieUp>.Instance.GetDataById(SoulPowerList[i].Id * 1000 + SoulPowerList[i].Step);
            if (cfgJieUp != null)
            {
                for (int j = 0; j < cfgJieUp.AttrIdList.Count; ++j)
                {
                    Tab_AttrPowerBase attrRatio = DataInstance<Tab_AttrPowerBase>.Instance.GetDataById(cfgJieUp.AttrIdList[j]);
                    if (attrRatio != null)
                    {
                        count += attrRatio.Ratio * cfgJieUp.AttrValueList[j];
                    }
                }
            }
        }
        // The cast drops fractions from the Ratio weighting, so 1234.9 becomes 1234.
        return (int)count;
    }
}
