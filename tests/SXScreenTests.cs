/*
 * Drives the character sheet and the mount equipment page through their UI paths: SiXiang messages
 * go in from the server and labels are read back. The SiXiang tests start by sending Info, which
 * holds four role suits (guids 1, 3 and 4 placed) and a mount suit (guid 10), and then open the
 * window and click through it. SX and E come from SiXiangTests through the static import and reach
 * the stored suits and build bag items. Dispose closes both windows these tests open.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;
using Xunit;
using static SiXiangTests;

// the character sheet (3001) and the mount page (3002) opened as the host's `show` does, the server stand-in sending
public class SXScreenTests : GameSession
{
    const string Sheet = "BaseUIRoot/MainPlayerShowRoot/";
    /// <summary>
    /// Info as a wire string, with the same content as SiXiangTests.Info(0): suit 0 holds guid 1,
    /// suit 2 holds guids 3 and 4, suits 1 and 3 are empty.
    /// </summary>
    public const string Info = "GC_SiXiangEquipInfo_Res {\"Enabled\":0,\"EquipList\":[{\"Equips\":[{\"ItemGuid\":1,\"ItemId\":5110}]},{},"
        + "{\"Equips\":[{\"ItemGuid\":3,\"ItemId\":5130},{\"ItemGuid\":4,\"ItemId\":5131}]},{}],\"RidingEquip\":{\"Equips\":[{\"ItemGuid\":10,\"ItemId\":6100}]}}";

    /// <summary>
    /// Runs one frame after closing the two windows and before the base class's own disposal.
    /// </summary>
    public override void Dispose()
    {
        UIManager.CloseUI(UIInfo.MainPlayerShowRoot);
        UIManager.CloseUI(UIInfo.PetEquipUI);
        Player.Frame();
        base.Dispose();
    }

    [Fact]
    public void CharacterSheetShowsEachSuitAndWearsOne()
    {
        // The lambda is the state the message should produce: one SXEquipDic entry per EquipList
        // element, four in all.
        Send(Info, () => SX.SXEquipDic.Count == 4);
        UIManager.ShowUI(UIInfo.MainPlayerShowRoot);
        const string slots = Sheet + "SiXiang/LeftEquipmentsBg/";
        // The sheet opens on suit 0: weapon 5110 with its star from the table and no clothes. The
        // wear button is hidden because suit 0 is the enabled one (Enabled 0).
        Assert.Equal("青龙·戟", Text(slots + "Weapon/SquareItemBig/Name"));
        Assert.Equal("1", Text(slots + "Weapon/SquareItemBig/Star"));
        Assert.False(Shown(slots + "Clothes/SquareItemBig/Name"));
        Assert.False(Shown(Sheet + "SiXiang/WearBtn"));

        // suit 2: its weapon and clothes, stars from the table; the wear button asks the server
        Assert.Null(UIDriver.Click(Sheet + "SiXiang/RightEquipmentsBg/2"));
        // Suit 2's two pieces, 5130 and 5131, fill the weapon and clothes places, and the wear
        // button shows because suit 2 is not the enabled one.
        Assert.Equal(new[] { "朱雀·剑", "1", "朱雀·衣", "1" }, new[] { Text(slots + "Weapon/SquareItemBig/Name"), Text(slots + "Weapon/SquareItemBig/Star"), Text(slots + "Clothes/SquareItemBig/Name"), Text(slots + "Clothes/SquareItemBig/Star") });
        Assert.Null(UIDriver.Click(Sheet + "SiXiang/WearBtn"));
        // The request carries the clicked suit's index, 2.
        Assert.Equal("{\"Index\":2}", Recv("CG_SiXiangEquipEnable_Req"));
        Send("GC_SiXiangEquipEnable_Res {\"Result\":2}", () => !Shown(Sheet + "SiXiang/WearBtn"));
        // After Result 2 comes back, the Tip mark moves from suit 0 to suit 2.
        Assert.True(Shown(Sheet + "SiXiang/RightEquipmentsBg/2/Tip"));
        Assert.False(Shown(Sheet + "SiXiang/RightEquipmentsBg/0/Tip"));

        // a suit's equip message redraws the suit shown
        SX.SiXiangBagList.Add(E(20, 5112));
        // The bag holds only guid 20. Equipping it with result 30 swaps it into suit 0's weapon
        // place and moves guid 1 into the bag, so a first bag entry of guid 1 marks the message as
        // handled.
        Send("GC_EquipSiXiang_Res {\"EquipGuid\":20,\"OptResult\":30}", () => SX.SiXiangBagList[0].ItemGuid == 1);
        Assert.Null(UIDriver.Click(Sheet + "SiXiang/RightEquipmentsBg/0"));
        // Clicking suit 0 redraws it with item 5112, whose table star is 2 where 5110's was 1.
        Assert.Equal("2", Text(slots + "Weapon/SquareItemBig/Star"));
    }

    [Fact]
    public void CharacterSheetShowsTheWornEquipmentAndOpensTheGiftBags()
    {
        // The player enters a scene before the sheet opens; the worn items are then added straight
        // into EquipPack's list.
        StartTests.EnterScene(Server, "\"sceneclass\":2");
        var worn = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        worn.Add(new CItem { ItemId = 3100, ItemGuid = 500 });
        worn.Add(new CItem { ItemId = 3108, ItemGuid = 501 });
        // Listening to ConPurchaseUpdate lets the click on the empty gift slot be checked further
        // down.
        Listen(EEventType.Event_ConPurchaseUpdate);
        UIManager.ShowUI(UIInfo.MainPlayerShowRoot);
        Assert.Equal("玄铁剑", Text(Sheet + "Equipments/MainWeapon/Name"));
        Assert.Equal("青玉戒", Text(Sheet + "Equipments/Ring1/Name"));
        Assert.True(Shown(Sheet + "Equipments/Ring2/Add"));

        // a second ring put on ahead of the worn one: the worn one moves to the second place
        var ring = new CItem { ItemId = 3108, ItemGuid = 502 };
        // The new ring goes in at index 1, ahead of guid 501. TipItem is set to it before the
        // event fires with its guid as a long.
        worn.Insert(1, ring);
        Data.TipItem = ring;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateEquipedEquip, 502L);
        Assert.Equal("青玉戒", Text(Sheet + "Equipments/Ring2/Name"));
        Assert.False(Shown(Sheet + "Equipments/Ring2/Add"));
        // Gift grid slot 0 holds an item and slot 1 is empty; clicking the empty slot fires
        // ConPurchaseUpdate once, with 12.
        Assert.Equal("四象石", Text(Sheet + "EquipGrid/0/SquareItemBig/Name"));
        Assert.Null(UIDriver.Click(Sheet + "EquipGrid/1/Empty"));
        Assert.Equal(new[] { "ConPurchaseUpdate(12)" }, Fired);
    }

    [Fact]
    public void MountPageShowsTheMountSuitAndItsBag()
    {
        // An active mount with id 1 is added before the page opens; the page title then reads that
        // mount's name.
        GameManager.gameManager.PlayerDataPool.PetData.ActiveMountList.Add(1);
        Send(Info, () => SX.SXEquipDic.Count == 4);
        // Guid 11 (6102) is put in the mount bag, so bag slot 0 shows it and slot 1 stays empty.
        SX.SiXiangPetList.Add(E(11, 6102));
        UIManager.ShowUI(UIInfo.PetEquipUI);
        const string page = "BaseUIRoot/PetEquipUI/";
        Assert.Equal("麒麟", Text(page + "Name"));
        // Items 6100 and 6102 share a name, so only the star label tells the slot's piece apart
        // after the swap.
        Assert.Equal("麒麟·角", Text(page + "Slots/Weapon/Name"));
        Assert.Equal("麒麟·角", Text(page + "Bag/0/Name"));
        Assert.False(Shown(page + "Bag/1/Name"));

        // Equipping guid 11 puts it in the mount suit's first place. The old guid 10 goes to the
        // bag, so bag slot 0 still reads the same name while the weapon star becomes 2.
        Send("GC_EquipSiXiang_Res {\"EquipGuid\":11,\"OptResult\":30}", () => SX.SiXiangPetEquip.Equips[0].ItemGuid == 11);
        Assert.Equal("2", Text(page + "Slots/Weapon/Star"));
        Assert.Equal("麒麟·角", Text(page + "Bag/0/Name"));
    }
}
