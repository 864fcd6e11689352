/*
 * Builds two combat-pet stage units from the prefab under PopUIRoot and initialises them from
 * Tab_CombatPetScene rows. Checks names, star sprites, unlock text, masks and selection against
 * the player level and the combat-pet copy and lock data in PlayerDataPool. Clicks go through
 * UIDriver, and the resulting tip or selection is read back.
 */
using System;
using Shark;
using UnityEngine;
using Xunit;

public class CombatPetTests : GameSession
{
    /// <summary>
    /// Parenting under PopUIRoot and renaming the object lets paths such as "PopUIRoot/A/Name" find
    /// it.
    /// </summary>
    static CombatPetCopySceneUnit Unit(string name)
    {
        var go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/UI/CombatPet/CombatPetCopySceneUnit"), GameObject.Find("UI Root/PopUIRoot").transform);
        go.name = name;
        return (CombatPetCopySceneUnit)ComponentFactory.Inst.Create(typeof(CombatPetCopySceneUnit), go);
    }

    /// <summary>
    /// Joins the sprite names of the first three children of Stars: a stage with 2 stars reads
    /// "Star,Star,Star_bg".
    /// </summary>
    static string Stars(string unit)
    {
        var stars = UIDriver.Find("PopUIRoot/" + unit + "/Stars").transform;
        return string.Join(",", stars.GetChild(0).GetComponent<UISprite>().spriteName, stars.GetChild(1).GetComponent<UISprite>().spriteName, stars.GetChild(2).GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void StageUnitShowsStarsAndLockAndASelectableStageClearsTheOthers()
    {
        var data = GameManager.gameManager.PlayerDataPool;
        data.AttrData.Level = 380;
        // The copy data gives stage 1 two stars; the select type and index are set before either
        // unit is initialised.
        data.m_combatPetData.m_CombatPetCopyData.Add(new CombatPetCopySceneIdAndStar { StageId = 1, nStarNum = 2 });
        data.m_combatPetData.m_SelectStageType = 1;
        data.m_combatPetData.m_SelectStageIndex = 1;
        var scenes = DataInstance<Tab_CombatPetScene>.Instance;
        var a = Unit("A");
        var b = Unit("B");
        a.Init(scenes.GetDataById(1), "", 0, 0);
        b.Init(scenes.GetDataById(2), "", 1, 0);
        // Unit A shows two lit stars, a cleared text, its Select mark and no mask. Unit B at level
        // 380 shows no stars, a level requirement and a mask.
        Assert.Equal(("迷雾森林", "Star,Star,Star_bg", "已通关"), (Text("PopUIRoot/A/Name"), Stars("A"), Text("PopUIRoot/A/UnLock")));
        Assert.True(Shown("PopUIRoot/A/Select") && !Shown("PopUIRoot/A/Mask"));
        Assert.Equal(("Star_bg,Star_bg,Star_bg", "50级解锁"), (Stars("B"), Text("PopUIRoot/B/UnLock")));
        Assert.True(Shown("PopUIRoot/B/Mask"));

        // Clicking the masked unit only shows a tip.
        Click("PopUIRoot/B");
        Assert.Equal("关卡未解锁", Text("TipUIRoot/Tip"));
        // At level 420 the re-initialised unit names the previous stage as the requirement, and a
        // click is still refused.
        data.AttrData.Level = 420;
        b.Init(scenes.GetDataById(2), "", 1, 0);
        Assert.Equal("通关上一关解锁", Text("PopUIRoot/B/UnLock"));
        // Blanking the tip first proves that the next click sets it anew.
        MessageTipManager.ShowTips("");
        Click("PopUIRoot/B");
        Assert.Equal("关卡未解锁", Text("TipUIRoot/Tip"));

        // With the lock data reaching type 1 index 2, B loses its mask and text. Clicking it moves
        // the Select mark from A to B and sets the select index to 2.
        data.m_combatPetData.m_LockStageType = 1;
        data.m_combatPetData.m_LockStageIndex = 2;
        b.Init(scenes.GetDataById(2), "", 1, 0);
        Assert.False(Shown("PopUIRoot/B/Mask") || Shown("PopUIRoot/B/UnLock"));
        Click("PopUIRoot/B");
        Assert.True(Shown("PopUIRoot/B/Select") && !Shown("PopUIRoot/A/Select"));
        Assert.Equal(2, data.m_combatPetData.m_SelectStageIndex);
    }
}
