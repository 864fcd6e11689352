using System;
using Shark;
using UnityEngine;
using Xunit;

// the GuShen compound page's widgets: its slots, the select list (UI 482) and the tabs
public class GuShenTests : IClassFixture<GameSession>, IDisposable
{
    readonly PlayerData m_OldData = GameManager.gameManager.PlayerDataPool;
    GameObject m_Page;

    public GuShenTests(GameSession session)
    {
        GameManager.gameManager.PlayerDataPool = new PlayerData();
    }

    public void Dispose()
    {
        UnityEngine.Object.DestroyImmediate(m_Page);
        GameManager.gameManager.PlayerDataPool = m_OldData;
    }

    // the widget's own prefab under the pop-up layer, its class attached
    static T Load<T>(string name) where T : ComponentBase, new()
    {
        var go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/UI/GuShen/" + name), GameObject.Find("UI Root/PopUIRoot").transform);
        go.name = name;
        return ComponentFactory.Inst.CheckAndCreateComponent<T>(go);
    }

    GuShenEquipCompoundPanel Page()
    {
        var page = Load<GuShenEquipCompoundPanel>("GuShenEquipCompound");
        page.m_tgtItemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(8101);
        m_Page = page.gameObject;
        return page;
    }

    static GuShenEquipItemInfo Slot(GuShenEquipCompoundPanel page, int index)
    {
        return ComponentFactory.Inst.GetComponent<GuShenEquipItemInfo>(page.transform.Find("Slot" + index).gameObject);
    }

    static bool Shown(GuShenEquipItemInfo slot, string part)
    {
        return slot.transform.Find(part).gameObject.activeSelf;
    }

    [Fact]
    public void SlotShowsTheItemAndTakingItOffEmptiesItAndUpdatesTheRate()
    {
        var page = Page();
        var slot = Slot(page, 0);
        slot.SetSate(GuShenEquipItemInfo.EState.Item, new WELTATROOldGodItemUnit { Guid = 1, Id = 4001 });
        Slot(page, 1).SetSate(GuShenEquipItemInfo.EState.Item, new WELTATROOldGodItemUnit { Guid = 2, Id = 4001 });
        page.UpdateRate();
        Assert.True(Shown(slot, "Item") && Shown(slot, "TakeOff"));
        Assert.False(Shown(slot, "Empty"));
        Assert.Equal("4001", slot.m_itemCtrl.transform.Find("Name").GetComponent<UILabel>().text);
        Assert.Equal("成功率：100%", page.GetAttrList().m_lstLabel[0].text);

        Assert.Null(UIDriver.Click("PopUIRoot/GuShenEquipCompound/Slot0/TakeOff"));
        Assert.Equal(GuShenEquipItemInfo.EState.Empty, slot.GetState());
        Assert.True(Shown(slot, "Empty"));
        Assert.False(Shown(slot, "Item") || Shown(slot, "TakeOff"));
        Assert.False(page.IsThisEquipInSlot(new WELTATROOldGodItemUnit { Guid = 1 }));
        Assert.Equal("成功率：0%", page.GetAttrList().m_lstLabel[0].text);

        slot.SetDiamItemCtrl(5001);
        Assert.Equal(GuShenEquipItemInfo.EState.Item, slot.GetState());
        Assert.True(Shown(slot, "Diamond"));
        slot.SetDiamItemCtrl(5999);
        Assert.Equal(GuShenEquipItemInfo.EState.Lock, slot.GetState());
        Assert.True(Shown(slot, "Lock"));
        Assert.False(Shown(slot, "Diamond"));
    }

    [Fact]
    public void TabsSwapTheirBackgroundsAndTheMultiTypeTabTurnsItsArrow()
    {
        var type = Load<GuShenTypeItem>("GuShenTypeItem");
        var sub = Load<GuShenSubTableItem>("GuShenSubTableItem");
        try
        {
            type.IsSingle = false;
            type.Selected = true;
            type.SetBgState(true);
            Assert.Equal(180f, type.m_arrow.transform.rotation.eulerAngles.z, 3);
            Assert.True(type.m_selectedBg.activeSelf);
            Assert.False(type.m_unSelectedBg.activeSelf);
            type.Selected = false;
            Assert.Equal(0f, type.m_arrow.transform.rotation.eulerAngles.z, 3);
            type.IsSingle = true;
            type.Selected = true;
            Assert.Equal(0f, type.m_arrow.transform.rotation.eulerAngles.z, 3);

            sub.Selected = true;
            Assert.True(sub.m_selectedBg.activeSelf && !sub.m_unSelectedBg.activeSelf);
            sub.Selected = false;
            Assert.False(sub.Selected);
            Assert.True(sub.m_unSelectedBg.activeSelf);
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(type.gameObject);
            UnityEngine.Object.DestroyImmediate(sub.gameObject);
        }
    }
}
