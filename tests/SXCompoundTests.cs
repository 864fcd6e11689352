/*
 * Instantiates the compound page prefab under BaseUIRoot, attaches the panel component and fills
 * it from the compound type table. The tests then drive its slots, the select list and the
 * compound button. The constructor puts item 9001 in the backpack and listens for the diamond
 * effect event. Dispose destroys the page, closes the select list and runs a frame before the base
 * clean-up. SX and E come from SiXiangTests through the static using.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;
using Xunit;
using static SiXiangTests;

// the SiXiang compound page on its own prefab, the select list (UI 482) it opens, the server stand-in answering
public class SXCompoundTests : GameSession
{
    const string P = "BaseUIRoot/SXEquipCompoundPanel/";
    /// <summary>
    /// Holds the instance so Dispose can destroy it.
    /// </summary>
    GameObject m_Page;

    public SXCompoundTests()
    {
        GameManager.gameManager.PlayerDataPool.BackPack.GetList().Add(new CItem { ItemId = 9001, ItemCount = 1 });
        Listen(EEventType.Event_SetDiamondCzEffectActive);
    }

    public override void Dispose()
    {
        UnityEngine.Object.Destroy(m_Page);
        UIManager.CloseUI(UIInfo.SelectListTipsUI);
        // One frame runs so the destroy and close take effect before the base clean-up.
        Player.Frame();
        base.Dispose();
    }

    /// <summary>
    /// With init false the panel stays unfilled, so a test can pass its own type list or check the
    /// unfilled state.
    /// </summary>
    SXEquipCompoundPanel Open(bool init = true)
    {
        m_Page = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/UI/SiXiang/SXEquipCompoundPanel"), GameObject.Find("UI Root/BaseUIRoot").transform);
        // Renamed so the P paths find it without the (Clone) suffix that Instantiate adds.
        m_Page.name = "SXEquipCompoundPanel";
        var panel = ComponentFactory.Inst.CheckAndCreateComponent<SXEquipCompoundPanel>(m_Page);
        if (init)
            panel.Init(DataInstance<Tab_ItemCompoundType>.Instance.ListData);
        return panel;
    }

    [Fact]
    public void CompoundPageFillsItsSlotsAndSendsTheCompound()
    {
        // Three pets: 31 and 32 of item 6100, and 33 of item 6101.
        SX.SiXiangPetList.AddRange(new[] { E(31, 6100), E(32, 6100), E(33, 6101) });
        Open();

        // the role tab opens on its first compound: target, material count, cost, two slots open, rate
        Assert.Equal(2, UIDriver.Find(P + "Tabs/SubGrid").transform.childCount);
        Assert.EndsWith("青龙·戟", Text(P + "Center/TargetName"));
        Assert.Equal("[34BA45]1[-]/1", Text(P + "Center/Material/Count"));
        Assert.Equal("100", Text(P + "Right/Bottom/Money/Cost"));
        Assert.True(Shown(P + "Center/Slot2/Empty") && Shown(P + "Center/Slot3/Lock"));
        Assert.Equal("成功率：0%", Text(P + "Right/Bottom/Rate"));

        // the mount tab has one compound; an empty slot offers the fitting items, a pick fills it
        Click(P + "Tabs/MainGrid/1");
        Assert.EndsWith("麒麟·角", Text(P + "Center/TargetName"));
        Click(P + "Center/Slot1");
        // The list offers two rows; picking one closes it and fills slot 1, and the rate stays 0%
        // with only one of the two slots filled.
        Assert.Equal(2, UIDriver.Find("PopUIRoot/SelectEquipListPanel/List/Grid").transform.childCount);
        Click("PopUIRoot/SelectEquipListPanel/List/Grid/Row(Clone)");
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.SelectListTipsUI));
        Assert.Equal("麒麟·角", Text(P + "Center/Slot1/Item/Name"));
        Assert.Equal("成功率：0%", Text(P + "Right/Bottom/Rate"));

        // all-compound fills the other slot; compound sends the slots' items
        Click(P + "Right/AllCompound");
        Assert.True(Shown(P + "Center/Slot2/Item"));
        Assert.Equal("成功率：100%", Text(P + "Right/Bottom/Rate"));
        Click(P + "Right/Compound");
        // The request lists guids 31 and 32, and those two are already gone from the pet list
        // before any reply.
        Assert.Equal("{\"ItemId\":6102,\"IsEquipCompound\":false,\"MaterialEquip\":[31,32]}", Recv("CG_NewCompound_Ask"));
        Assert.Equal(new long[] { 33 }, SX.SiXiangPetList.ConvertAll(e => e.ItemGuid));

        // success: the effects show, then after 1.666 s the page's effect comes back, and the effects go after their time
        Fired.Clear();
        Send("GC_NewCompound_Ret {\"Result\":true}", () => Shown(P + "Center/Effect1/WS_UI_hecheng_02") && Shown(P + "Center/Effect1/WS_UI_hecheng_03"));
        // The first event on success turns the effect off.
        Assert.Equal(new[] { "SetDiamondCzEffectActive(False)" }, Fired);
        float start = Time.time;
        StartTests.RunUntil(() => Fired.Count == 2);
        // The effect comes back about 1.666 s later; the range 1.6 to 1.8 allows for frame timing.
        Assert.InRange(Time.time - start, 1.6f, 1.8f);
        Assert.Equal("SetDiamondCzEffectActive(True)", Fired[1]);
        StartTests.RunUntil(() => UIDriver.Find(P + "Center/Effect1").transform.childCount == 0);
        Assert.InRange(Time.time - start, 2.7f, 2.8f);
    }

    [Fact]
    public void TabsBelowTheOpenOneMoveUnderItsSubTabs()
    {
        var panel = Open(false);
        var types = DataInstance<Tab_ItemCompoundType>.Instance;
        panel.Init(new List<Tab_ItemCompoundType> { types.GetDataById(3), types.GetDataById(1), types.GetDataById(2) });
        StartTests.RunFrames(2);
        Assert.False(Shown(P + "Tabs/MainGrid/0"));
        // With type 3 first, tab 0 is hidden and tab 2 sits at -80 - 120 - 6 = -206.
        Assert.Equal(-80f - 2 * 60 - 6, UIDriver.Find(P + "Tabs/MainGrid/2").transform.localPosition.y);
    }

    [Fact]
    public void CompoundChecksStopItWithTheirTips()
    {
        var panel = Open(false);
        Click(P + "Right/Compound");
        Assert.Equal("请选择要合成的物品", Tip);

        panel.Init(DataInstance<Tab_ItemCompoundType>.Instance.ListData);
        // A container size of 1 is already filled by item 9001, giving the full-bag tip; at 100
        // the next check is the materials.
        GameManager.gameManager.PlayerDataPool.BackPack.ContainerSize = 1;
        Click(P + "Right/Compound");
        Assert.Equal("背包已满，请先清理背包", Tip);
        GameManager.gameManager.PlayerDataPool.BackPack.ContainerSize = 100;
        Click(P + "Right/Compound");
        Assert.Equal("合成材料不足", Tip);

        // no fitting item: the list opens empty with its tip
        Click(P + "Center/Slot1");
        Assert.Equal(0, UIDriver.Find("PopUIRoot/SelectEquipListPanel/List/Grid").transform.childCount);
        Assert.Equal("没有可放入的装备", Tip);
        Click("PopUIRoot/SelectEquipListPanel/Close");

        // Two bag items of 5110 fill the slots for a 100% rate; the compound is then stopped by
        // the money check.
        SX.SiXiangBagList.AddRange(new[] { E(41, 5110), E(42, 5110) });
        Click(P + "Right/AllCompound");
        Assert.Equal("成功率：100%", Text(P + "Right/Bottom/Rate"));
        Click(P + "Right/Compound");
        Assert.Equal("绑定银两不足", Tip);

        // A false result shows the failure tip.
        Send("GC_NewCompound_Ret {\"Result\":false}", () => Tip == "合成失败");
    }
}
