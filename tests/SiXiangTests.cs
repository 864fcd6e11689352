/*
 * Feeds SiXiang messages straight into MessageHandlers.Execute, with no network, then checks what
 * SiXiangData holds and which events fired. Info builds the four role suits and the mount suit
 * used as the starting state, E and L build items and suit lists, and Guids reduces a list to its
 * guids for comparison. The constructor listens to the three SiXiang events, so Fired lists them
 * in order in every test. The last test also loads the tips prefab and reads its labels after each
 * Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// SiXiang equipment: the server's messages through the handler table, on a fresh player's data
public class SiXiangTests : GameSession
{
    public SiXiangTests()
    {
        Listen(EEventType.Event_UpdateSXBagList, EEventType.Event_UpdateSXPetBagList, EEventType.Event_UpdateSXSuitID);
    }

    /// <summary>
    /// This is public static so SXScreenTests can import it. It reads through GameManager on each
    /// use, so it follows the current data pool.
    /// </summary>
    public static SiXiangData SX
    {
        get { return GameManager.gameManager.PlayerDataPool.SiXiangData; }
    }

    public static WELTATROEquipItem E(long guid, int id)
    {
        // StarCount is always 0 here; the screens still show stars 1 and 2, which come from the
        // item table.
        return new WELTATROEquipItem { ItemGuid = guid, ItemId = id, StarCount = 0, ItemBind = false };
    }

    public static SiXiangEquipList L(params WELTATROEquipItem[] equips)
    {
        var list = new SiXiangEquipList();
        list.Equips.AddRange(equips);
        return list;
    }

    // four role suits (0 and 2 worn) and the mount's suit
    public static GC_SiXiangEquipInfo_Res Info(int enabled)
    {
        // Enabled becomes SXActivityID when the message is handled: Info(2) leaves it at 2.
        var msg = new GC_SiXiangEquipInfo_Res { Enabled = enabled, RidingEquip = L(E(10, 6100)) };
        // Suit 0 holds guid 1, suit 2 holds guids 3 and 4, and suits 1 and 3 are empty.
        msg.EquipList.AddRange(new[] { L(E(1, 5110)), L(), L(E(3, 5130), E(4, 5131)), L() });
        return msg;
    }

    static long[] Guids(List<WELTATROEquipItem> items)
    {
        return items.Select(e => e.ItemGuid).ToArray();
    }

    [Fact]
    public void InfoStoresTheSuitsEachTime()
    {
        // A second Info replaces the first. Suit 1, empty the first time, holds just guid 5
        // afterwards, and SXActivityID follows the new Enabled value.
        MessageHandlers.Execute(Info(0));
        var second = Info(2);
        second.EquipList[1].Equips.Add(E(5, 5111));
        MessageHandlers.Execute(second);
        Assert.Equal(2, SX.SXActivityID);
        Assert.Equal(new long[] { 5 }, Guids(SX.SXEquipDic[1]));
        Assert.Equal(new long[] { 3, 4 }, Guids(SX.SXEquipDic[2]));
        Assert.Equal(new long[] { 10 }, Guids(SX.SiXiangPetEquip.Equips));

        // The enable answer's Result becomes SXActivityID and fires UpdateSXSuitID. Fired holds
        // nothing else, so neither Info fired any of the three events.
        MessageHandlers.Execute(new GC_SiXiangEquipEnable_Res { Result = 1 });
        Assert.Equal(1, SX.SXActivityID);
        Assert.Equal(new[] { "UpdateSXSuitID" }, Fired);
    }

    [Fact]
    public void EquipAndUnequipMoveItemsBetweenBagAndSlot()
    {
        MessageHandlers.Execute(Info(0));
        SX.SiXiangBagList.AddRange(new[] { E(20, 5112), E(21, 5111) });
        SX.SiXiangPetList.Add(E(11, 6102));

        // role: the new weapon takes the old one's place, which goes to the bag; clothes go beside it
        MessageHandlers.Execute(new GC_EquipSiXiang_Res { EquipGuid = 20, OptResult = 30 });
        MessageHandlers.Execute(new GC_EquipSiXiang_Res { EquipGuid = 21, OptResult = 29 });
        Assert.Equal(new long[] { 20, 21 }, Guids(SX.SXEquipDic[0]));
        Assert.Equal(new long[] { 1 }, Guids(SX.SiXiangBagList));
        Assert.Equal(new[] { "UpdateSXBagList", "UpdateSXBagList" }, Fired);

        // any other result changes nothing
        Fired.Clear();
        // Result 5 on equip and result 1 on unequip leave the suit and the bag as they were.
        MessageHandlers.Execute(new GC_EquipSiXiang_Res { EquipGuid = 1, OptResult = 5 });
        MessageHandlers.Execute(new GC_UnequipSiXiang_Res { EquipGuid = 21, OptResult = 1 });
        Assert.Equal(new long[] { 20, 21 }, Guids(SX.SXEquipDic[0]));
        Assert.Equal(new long[] { 1 }, Guids(SX.SiXiangBagList));
        Assert.DoesNotContain("UpdateSXBagList", Fired);

        // unequip goes back to the bag
        Fired.Clear();
        // Unequip with result 0 appends guid 21 to the end of the bag and fires both bag events,
        // the role's first.
        MessageHandlers.Execute(new GC_UnequipSiXiang_Res { EquipGuid = 21, OptResult = 0 });
        Assert.Equal(new long[] { 20 }, Guids(SX.SXEquipDic[0]));
        Assert.Equal(new long[] { 1, 21 }, Guids(SX.SiXiangBagList));
        Assert.Equal(new[] { "UpdateSXBagList", "UpdateSXPetBagList" }, Fired);

        // the mount: the same swap against its own bag and slots
        Fired.Clear();
        // Guid 11 replaces guid 10 in the mount suit and guid 10 goes to the mount bag.
        // Unequipping 11 then empties the suit and appends 11 after 10. Across these two messages
        // UpdateSXPetBagList fires three times and the role bag event never fires.
        MessageHandlers.Execute(new GC_EquipSiXiang_Res { EquipGuid = 11, OptResult = 30 });
        Assert.Equal(new long[] { 11 }, Guids(SX.SiXiangPetEquip.Equips));
        Assert.Equal(new long[] { 10 }, Guids(SX.SiXiangPetList));
        MessageHandlers.Execute(new GC_UnequipSiXiang_Res { EquipGuid = 11, OptResult = 0 });
        Assert.Empty(SX.SiXiangPetEquip.Equips);
        Assert.Equal(new long[] { 10, 11 }, Guids(SX.SiXiangPetList));
        Assert.Equal(3, Fired.Count(e => e == "UpdateSXPetBagList"));
        Assert.DoesNotContain("UpdateSXBagList", Fired);
    }

    [Fact]
    public void UnequipLeavesAnotherPieceOfThatPlaceWorn()
    {
        // Suit 0 gets a second piece, guid 2 (5112), and the mount suit a second piece, guid 12.
        // Unequipping guid 1 or guid 10 leaves the other piece worn instead of clearing that
        // place.
        var info = Info(0);
        info.EquipList[0].Equips.Add(E(2, 5112));
        info.RidingEquip.Equips.Add(E(12, 6102));
        MessageHandlers.Execute(info);

        MessageHandlers.Execute(new GC_UnequipSiXiang_Res { EquipGuid = 1, OptResult = 0 });
        Assert.Equal(new long[] { 2 }, Guids(SX.SXEquipDic[0]));
        Assert.Equal(new long[] { 1 }, Guids(SX.SiXiangBagList));
        MessageHandlers.Execute(new GC_UnequipSiXiang_Res { EquipGuid = 10, OptResult = 0 });
        Assert.Equal(new long[] { 12 }, Guids(SX.SiXiangPetEquip.Equips));
        Assert.Equal(new long[] { 10 }, Guids(SX.SiXiangPetList));
    }

    static UILabel Label(GameObject root, string path)
    {
        // The path is relative to root; if it is not found, Find returns null and GetComponent
        // throws.
        return root.transform.Find(path).GetComponent<UILabel>();
    }

    [Fact]
    public void TipsShowTheSuitStagesByThePiecesWorn()
    {
        MessageHandlers.Execute(Info(0));
        // The prefab copy is destroyed immediately in the finally block below.
        var go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/UI/SiXiang/SiXiangTipsItem"));
        try
        {
            var tips = ComponentFactory.Inst.CheckAndCreateComponent<SiXiangTipsItem>(go);
            // Tips are shown for item 5111 while suit 0 holds only 5110. Stage 0 (one piece) gets
            // one colour tag and stage 1 (two pieces) another, stage 2 is hidden, and stage 0
            // lists two attributes with N2 hidden.
            tips.Init(5111);
            Assert.Equal("青龙套装", Label(go, "Title").text);
            Assert.Equal("[34BA45]1件套[-]", Label(go, "Table/Stage0/Type").text);
            Assert.Equal(new[] { "[34BA45]生命[-]", "[34BA45]+ 500[-]", "[34BA45]攻击[-]" }, new[] { "N0", "V0", "N1" }.Select(n => Label(go, "Table/Stage0/" + n).text));
            Assert.False(Label(go, "Table/Stage0/N2").gameObject.activeSelf);
            Assert.Equal("[7D7D7D]2件套[-]", Label(go, "Table/Stage1/Type").text);
            Assert.False(go.transform.Find("Table/Stage2").gameObject.activeSelf);
            // The expected height is written as a sum, 135 in all.
            Assert.Equal(25 + 2 * 10 + 3 * 30, tips.Height);

            // a weapon of another tier beside the clothes: the clothes' tier has one piece worn
            var info = Info(0);
            // Suit 0 now holds 5112 in place of 5110, plus 5111. Stage 1 keeps the tag it had when
            // only one piece was worn.
            info.EquipList[0].Equips[0] = E(2, 5112);
            info.EquipList[0].Equips.Add(E(5, 5111));
            MessageHandlers.Execute(info);
            tips.Init(5111);
            Assert.Equal("[7D7D7D]2件套[-]", Label(go, "Table/Stage1/Type").text);

            // another player's fusion suit: its pieces counted, its active attribute in green
            var data = new WELTATROEquipFusionData { BaseId = 7 };
            data.ActiveSuitAttr.Add(701);
            // The list has two entries with BaseId 7 and one with 8, so Count reads two pieces.
            // ActiveSuitAttr 701 gives the one attribute row, coloured with
            // getColorByString("[5fffb9ff]"), and N1 is hidden.
            tips.InitOtherPlayer(7, 1, data, new List<WELTATROEquipFusionData> { data, new WELTATROEquipFusionData { BaseId = 7 }, new WELTATROEquipFusionData { BaseId = 8 } });
            Assert.Equal(new[] { "炎煌套装", "已装备2件", "攻击", "+ 80" }, new[] { "Title", "Count", "N0", "V0" }.Select(n => Label(go, n).text));
            Assert.Equal(UIManager.Instance().getColorByString("[5fffb9ff]"), Label(go, "N0").color);
            Assert.False(Label(go, "N1").gameObject.activeSelf);
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
        }
    }
}
