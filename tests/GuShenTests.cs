/*
 * Exercises the GuShen compound page's widgets on real prefabs placed under the pop-up layer: the
 * equipment slots, the selection list and the tab items. Page builds the page and keeps its
 * GameObject in m_Page so Dispose can remove it, while widgets made directly with Load are
 * destroyed by the test that made them. Slots are found by child name ("Slot0", "Slot1"). Shown
 * reads a named child's activeSelf flag, so assertions check what the prefab displays rather than
 * the component's fields.
 */
using System;
using Shark;
using UnityEngine;
using Xunit;

// the GuShen compound page's widgets: its slots, the select list (UI 482) and the tabs
public class GuShenTests : GameSession
{
    /// <summary>
    /// Set only by Page; a test that never calls Page leaves it unassigned.
    /// </summary>
    GameObject m_Page;

    public override void Dispose()
    {
        // DestroyImmediate removes the page at once instead of at the end of the frame, so a later
        // test's lookups under PopUIRoot cannot find this test's page.
        UnityEngine.Object.DestroyImmediate(m_Page);
        base.Dispose();
    }

    // the widget's own prefab under the pop-up layer, its class attached
    static T Load<T>(string name) where T : ComponentBase, new()
    {
        // The name is reset because Instantiate appends "(Clone)", and click paths such as
        // "PopUIRoot/GuShenEquipCompound/Slot0/TakeOff" depend on the plain prefab name.
        var go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/UI/GuShen/" + name), GameObject.Find("UI Root/PopUIRoot").transform);
        go.name = name;
        return ComponentFactory.Inst.CheckAndCreateComponent<T>(go);
    }

    GuShenEquipCompoundPanel Page()
    {
        var page = Load<GuShenEquipCompoundPanel>("GuShenEquipCompound");
        // Every test that uses the page has row 8101 in m_tgtItemCompoundBase before any slot is
        // filled, and the success-rate labels the tests check depend on it.
        page.m_tgtItemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(8101);
        m_Page = page.gameObject;
        return page;
    }

    static GuShenEquipItemInfo Slot(GuShenEquipCompoundPanel page, int index)
    {
        // Matches the child name exactly; for example, index 1 looks up "Slot1". If the prefab has
        // no such child, Find returns null and reading .gameObject throws.
        return ComponentFactory.Inst.GetComponent<GuShenEquipItemInfo>(page.transform.Find("Slot" + index).gameObject);
    }

    static bool Shown(GuShenEquipItemInfo slot, string part)
    {
        // activeSelf is the child's own flag, so a part counts as shown even when one of its
        // parents is inactive.
        return slot.transform.Find(part).gameObject.activeSelf;
    }

    [Fact]
    public void SlotShowsTheItemAndTakingItOffEmptiesItAndUpdatesTheRate()
    {
        var page = Page();
        var slot = Slot(page, 0);
        // Both slots hold units with Id 4001, and the test expects a rate of 100% with two filled
        // slots and 0% once one is taken off.
        slot.SetSate(GuShenEquipItemInfo.EState.Item, new WELTATROOldGodItemUnit { Guid = 1, Id = 4001 });
        Slot(page, 1).SetSate(GuShenEquipItemInfo.EState.Item, new WELTATROOldGodItemUnit { Guid = 2, Id = 4001 });
        page.UpdateRate();
        Assert.True(Shown(slot, "Item") && Shown(slot, "TakeOff"));
        Assert.False(Shown(slot, "Empty"));
        Assert.Equal("4001", slot.m_itemCtrl.transform.Find("Name").GetComponent<UILabel>().text);
        Assert.Equal("成功率：100%", page.GetAttrList().m_lstLabel[0].text);

        // A null result from UIDriver.Click means the click went through; other tests compare its
        // result with a refusal text such as "... is a disabled button".
        Assert.Null(UIDriver.Click("PopUIRoot/GuShenEquipCompound/Slot0/TakeOff"));
        Assert.Equal(GuShenEquipItemInfo.EState.Empty, slot.GetState());
        Assert.True(Shown(slot, "Empty"));
        Assert.False(Shown(slot, "Item") || Shown(slot, "TakeOff"));
        // The query unit carries only Guid 1, the Guid of the unit just taken off, and the page
        // must no longer report it as placed.
        Assert.False(page.IsThisEquipInSlot(new WELTATROOldGodItemUnit { Guid = 1 }));
        Assert.Equal("成功率：0%", page.GetAttrList().m_lstLabel[0].text);

        // The two ids lead to different states: 5001 leaves the slot in Item state with Diamond
        // shown, and 5999 moves it to Lock with Diamond hidden.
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
        // These widgets are not stored in m_Page, so the finally block destroys them even when an
        // assertion fails.
        try
        {
            // With IsSingle false, selecting the tab turns the arrow to 180 degrees about z and
            // deselecting turns it back to 0. With IsSingle true the arrow stays at 0 while
            // selected. The last argument of Assert.Equal compares to three decimal places.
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
            Assert.True(sub.m_unSelectedBg.activeSelf);
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(type.gameObject);
            UnityEngine.Object.DestroyImmediate(sub.gameObject);
        }
    }

    [Fact]
    public void SelectListOffersTheFittingItemsAndARowFillsTheSlot()
    {
        var page = Page();
        // The bag is the session's player data, so its contents carry through the whole test:
        // three units with Id 4001 (Guids 1, 2, 4) and one with Id 4009.
        var bag = GameManager.gameManager.PlayerDataPool.GuShenData.BagItemList;
        bag.Add(new WELTATROOldGodItemUnit { Guid = 1, Id = 4001 });
        bag.Add(new WELTATROOldGodItemUnit { Guid = 2, Id = 4001 });
        bag.Add(new WELTATROOldGodItemUnit { Guid = 3, Id = 4009 });
        bag.Add(new WELTATROOldGodItemUnit { Guid = 4, Id = 4001 });
        Slot(page, 0).SetSate(GuShenEquipItemInfo.EState.Item, bag[1]);
        var list = Open(page);
        var grid = UIDriver.Find("PopUIRoot/SelectEquipListPanel/List/Grid").transform;
        // Of the three 4001 units, Guid 2 already sits in slot 0, which leaves Guids 1 and 4. The
        // 4009 unit is not offered, so the list has two rows.
        Assert.Equal(2, grid.childCount);
        var row = grid.GetChild(0).gameObject;
        var item = ComponentFactory.Inst.GetComponent<GuShenEquipTableItem>(row);
        Assert.Equal("古神之刃", item.m_nameLabel.text);
        Assert.Equal("选择古神装备", list.GetAttrList().m_lstLabel[0].text);

        // The press and release reach the row through SendMessage, as the UI's press events do.
        // Pressing selects the row and hides its unselected background, and releasing clears
        // Selected.
        row.SendMessage("OnPress", true);
        Assert.True(item.Selected && !item.m_unSelectedBg.activeSelf);
        row.SendMessage("OnPress", false);
        Assert.False(item.Selected);

        Assert.Null(UIDriver.Click("PopUIRoot/SelectEquipListPanel/List/Grid/" + row.name));
        // One frame is run before the list is checked as closed; the chosen unit then sits in slot
        // 1, the slot that Open passed to Init.
        StartTests.RunFrames(1);
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.SelectListTipsUI));
        Assert.Same(item.m_equipInfo, Slot(page, 1).m_CItem);
        // The row's unit is not the one already in slot 0.
        Assert.NotSame(bag[1], item.m_equipInfo);
        Assert.Equal("成功率：100%", page.GetAttrList().m_lstLabel[0].text);

        // After the removal the bag is [Guid 2, Guid 3 (4009)], and Guid 5 is appended as bag[2].
        // Slot 0 keeps Guid 2 and slot 1 now takes Guid 5, so the list has no 4001 unit left to
        // offer and shows the empty-list tip instead.
        bag.RemoveAll(u => u.Id == 4001 && u.Guid != 2);
        bag.Add(new WELTATROOldGodItemUnit { Guid = 5, Id = 4001 });
        Slot(page, 1).SetSate(GuShenEquipItemInfo.EState.Item, bag[2]);
        Open(page);
        Assert.Null(UIDriver.Find("PopUIRoot/SelectEquipListPanel/List/Grid/GuShenRow(Clone)"));
        Assert.Equal("没有可放入的装备", UIDriver.Find("TipUIRoot/Tip").GetComponent<UILabel>().text);
        // With no row clicked the list stays open, so the test closes UI 482 itself.
        UIManager.CloseUI(UIInfo.SelectListTipsUI);
    }

    // the page's opener is not in this program: the test opens UI 482 with the GuShen list on it, as the page's slot would
    static SelectGuShenEquipListPanel Open(GuShenEquipCompoundPanel page)
    {
        UIManager.ShowUI(UIInfo.SelectListTipsUI);
        var list = ComponentFactory.Inst.CheckAndCreateComponent<SelectGuShenEquipListPanel>(UIManager.GetUIByUIInfo(UIInfo.SelectListTipsUI));
        // Every list opened here fills Slot1, which is why the row click and the second scenario
        // both check or set slot 1.
        list.Init(page, Slot(page, 1));
        return list;
    }
}
