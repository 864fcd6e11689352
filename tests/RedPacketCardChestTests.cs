/*
 * Drives three screens by id: the red packet panel 863, the card-expand root 874 and the chest
 * count panel 3030. Each test sets player data directly or sends server messages, then reads node
 * visibility, sprite names and label text, and checks client requests through Recv. m_Data is the
 * shared player data pool and is written before a screen is shown, because the screen builds its
 * rows from it. The chest tests enter scene class 118, create group points and sync their
 * positions, then click a chest to start auto search and check which object the pick-up request
 * names.
 */
using Shark;
using UnityEngine;
using Xunit;

// BaiWanHaoLi (863), the card-expand shell (874) and the chest counters (3030), with the server stand-in
public class RedPacketCardChestTests : GameSession
{
    const string Level = "PopUIRoot/BaiWanHaoLiMainPanel/MainPanel/LevelPage/";
    const string Day = "PopUIRoot/BaiWanHaoLiMainPanel/MainPanel/DayPage/";
    const string Chest = "BaseUIRoot/ChestCountInfo/";
    /// <summary>
    /// Cached in the constructor; tests write Level, the reward lists and the card data on it
    /// before showing a screen.
    /// </summary>
    readonly PlayerData m_Data;

    public RedPacketCardChestTests()
    {
        m_Data = GameManager.gameManager.PlayerDataPool;
    }

    // (open button, red point, mask, background sprite) of the packet named by its level or days
    static (bool, bool, bool, string) Packet(string page, int charLv)
    {
        // Each packet row is a grid child named by its level or day count, so level 30 is found at
        // LGrid/30.
        var p = page + "LScroll/LGrid/" + charLv + "/";
        // Tuple order is Open visible, RedPoint visible, Mask visible, then the Bg sprite name;
        // the asserts compare the whole tuple.
        return (Shown(p + "Open"), Shown(p + "RedPoint"), Shown(p + "Mask"), UIDriver.Find(p + "Bg").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void BaiWanHaoLiListsPacketsAndOpensOne()
    {
        // Level 50 reaches the 30 packet but not the 60 one, so row 30 shows its button and red
        // point while row 60 is masked.
        m_Data.AttrData.Level = 50;
        Show(863);
        // Showing the panel sends a request with index 0 before any packet is clicked.
        Assert.Equal("{\"RewardIndex\":0}", Recv("CG_GetBaiWanHaoLiReward_Ask"));
        Assert.Equal((true, true, false, "hongbao_1"), Packet(Level, 30));
        Assert.Equal((false, false, true, "hongbao_1"), Packet(Level, 60));
        Assert.True(Shown("PopUIRoot/BaiWanHaoLiMainPanel/Tabs/Level/RedPoint"));

        Click(Level + "LScroll/LGrid/30/Open");
        // Clicking Open on row 30 asks for reward index 1, so the level-30 packet maps to index 1.
        Assert.Equal("{\"RewardIndex\":1}", Recv("CG_GetBaiWanHaoLiReward_Ask"));
        // The Ret marks index 1 as claimed and adds one global record; the wait is on the reward
        // list reaching one entry.
        Send("GC_GetBaiWanHaoLiReward_Ret {\"RewardIndexList\":[1],\"GlobalRewardRecord\":[{\"Name\":\"A\",\"RewardIndex\":1}]}", () => m_Data.BaiWanHaoLiRewardList.Count == 1);
        // A claimed packet has no button, red point or mask, and its sprite switches to hongbao_2;
        // its Level label is hidden too.
        Assert.Equal((false, false, false, "hongbao_2"), Packet(Level, 30));
        Assert.False(Shown(Level + "LScroll/LGrid/30/Level"));
        Assert.Equal("A开启红包获得元宝*88", Text(Level + "RScroll/RTable/RecordTpl(Clone)"));
        Assert.Equal("已开红包：88/508", Text(Level + "PacketCount"));
        // With the only reachable packet claimed, the Level tab's red point goes off.
        Assert.False(Shown("PopUIRoot/BaiWanHaoLiMainPanel/Tabs/Level/RedPoint"));
    }

    [Fact]
    public void PacketStatesOnBothTabs()
    {
        m_Data.AttrData.Level = 30;
        GameManager.gameManager.MissionManager.Missions.MissionData[EMissionDataId.EMD_TotalLoginDays] = 3;
        // Level 30, 3 login days and index 3 already claimed. The 3-day row below shows as
        // claimed, so index 3 is that packet, and no day packet is lit.
        m_Data.BaiWanHaoLiRewardList.Add(3);
        Show(863);
        Assert.Equal((true, true, false, "hongbao_1"), Packet(Level, 30));
        Assert.Equal((false, false, true, "hongbao_1"), Packet(Level, 60));
        Assert.True(Shown("PopUIRoot/BaiWanHaoLiMainPanel/Tabs/Level/RedPoint"));
        Assert.False(Shown("PopUIRoot/BaiWanHaoLiMainPanel/Tabs/Day/RedPoint"));

        Click("PopUIRoot/BaiWanHaoLiMainPanel/Tabs/Day");
        // Switching tabs hides the whole Level page, and the Day grid has no row 30.
        Assert.False(Shown(Level));
        Assert.Equal((false, false, false, "hongbao_2"), Packet(Day, 3));
        Assert.Equal((false, false, true, "hongbao_1"), Packet(Day, 7));
        Assert.Equal("累计登录：3天", Text(Day + "CurLevel"));
        Assert.Null(UIDriver.Find(Day + "LScroll/LGrid/30"));
        Assert.Equal("biaoyu_dl", UIDriver.Find("PopUIRoot/BaiWanHaoLiMainPanel/TitleSprite").GetComponent<UISprite>().spriteName);

        // Data is changed while the Day tab is open. The Level tab is then clicked and the update
        // event fired, so rows 30 and 60 re-read level 60 and claimed index 1.
        m_Data.AttrData.Level = 60;
        m_Data.BaiWanHaoLiRewardList.Add(1);
        Click("PopUIRoot/BaiWanHaoLiMainPanel/Tabs/Level");
        CEventManager.Instance.FireEvent(EEventType.Event_BaiWanHaoLiBtnUpdate);
        Assert.Equal((false, false, false, "hongbao_2"), Packet(Level, 30));
        Assert.Equal((true, true, false, "hongbao_1"), Packet(Level, 60));
    }

    [Fact]
    public void JiJieItemsReplaceTheLists()
    {
        m_Data.BaiWanGetItemList.Add(9);
        m_Data.BaiWanGetItemList2.Add(9);
        // Each message replaces its list instead of appending: the seeded 9 disappears and only
        // the sent ids remain, in order.
        Send("GC_BaiWanJiJieItems {\"BaiWanJiJieItems\":[5,6]}", () => !m_Data.BaiWanGetItemList.Contains(9));
        Send("GC_BaiWanJiJieItems2 {\"BaiWanJiJieItems\":[7]}", () => !m_Data.BaiWanGetItemList2.Contains(9));
        Assert.Equal(new[] { 5, 6 }, m_Data.BaiWanGetItemList);
        Assert.Equal(new[] { 7 }, m_Data.BaiWanGetItemList2);
    }

    [Fact]
    public void CardExpandOpensItsTabAndClosesFromTheTitle()
    {
        // With FromCardTab set, opening 874 selects the card expand tab and resets the setting to
        // None.
        m_Data.CardGameData.GoToCardShopType = CardGameData.eGoToCardShopType.FromCardTab;
        UIManager.ShowUI(874);
        Assert.Equal(CardGameData.eGoToCardShopType.None, m_Data.CardGameData.GoToCardShopType);
        Assert.True(Shown("PopUIRoot/CardExpandUIRoot/Tabs/CardExpand/Select"));
        Assert.True(Shown("PopUIRoot/CardExpandUIRoot/MainPanel/CardsExpandPanel"));
        Assert.False(Shown("PopUIRoot/CardExpandUIRoot/Tabs/CardExpand/RedPoint"));

        // Send is called with no predicate here, and the red point is read right after it.
        Send("GC_SyncCardExpandRedPoint {\"RedPoint\":true}");
        Assert.True(Shown("PopUIRoot/CardExpandUIRoot/Tabs/CardExpand/RedPoint"));
        Send("GC_SyncCardExpandRedPoint {\"RedPoint\":false}");
        Assert.False(Shown("PopUIRoot/CardExpandUIRoot/Tabs/CardExpand/RedPoint"));

        Click("PopUIRoot/CardExpandUIRoot/Title/Close");
        // Closing from the title removes the UI, so the lookup by id returns null.
        Assert.Null(UIManager.GetUIByUIInfo(874));
    }

    [Fact]
    public void ChestCountsFollowTheServer()
    {
        StartTests.EnterScene(Server, "\"sceneclass\":118");
        UIManager.ShowUI(3030);
        // The label component is kept so the predicates below can poll its text and color.
        var big = UIDriver.Find(Chest + "BigChest/Count").GetComponent<UILabel>();
        // Group 6021 feeds the big chest count: three objects give the text 3 in green.
        Send("GC_SyncAllGroupPointObjPos {\"GroupPointId\":6021,\"Count\":3,\"ObjIdList\":[11,12,13],\"ObjXPosList\":[0,10,50],\"ObjZPosList\":[0,10,50]}", () => big.text == "3");
        Assert.Equal(Color.green, big.color);
        // A count of 0 for group 6024 turns the small chest label red; the wait is on the color,
        // then the text is checked.
        Send("GC_SyncAllGroupPointObjPos {\"GroupPointId\":6024,\"Count\":0}", () => UIDriver.Find(Chest + "SmallChest/Count").GetComponent<UILabel>().color.Equals(Color.red));
        Assert.Equal("0", Text(Chest + "SmallChest/Count"));

        // A finish on object 13 in group 6023 lowers the big count from 3 to 2, so that group also
        // counts toward the big chest.
        Send("GC_SkillOnGroupPointFinish {\"GroupPointId\":6023,\"ObjId\":13}", () => big.text == "2");

        // With the small count at 0, a click shows a tip instead of starting auto search.
        Click(Chest + "SmallChest");
        Assert.Equal("当前没有可拾取的宝箱", Text("TipUIRoot/Tip"));
    }

    [Fact]
    public void AClickWalksToTheNearestChestAndPicksUpTheServersObject()
    {
        // The player starts at (9, 7). Chest 11 at (0, 0) is about 11.4 away and chest 12 at (10,
        // 10) about 3.2, so 12 is the nearest.
        StartTests.EnterScene(Server, "\"sceneclass\":118,\"posX\":9,\"posZ\":7");
        Send("GC_CREATE_GROUPPOINT {\"serverid\":11,\"groupid\":6021,\"posX\":0,\"posZ\":0}");
        Send("GC_CREATE_GROUPPOINT {\"serverid\":12,\"groupid\":6021,\"posX\":10,\"posZ\":10}");
        UIManager.ShowUI(3030);
        Send("GC_SyncAllGroupPointObjPos {\"GroupPointId\":6021,\"Count\":2,\"ObjIdList\":[11,12],\"ObjXPosList\":[0,10],\"ObjZPosList\":[0,10]}");

        Click(Chest + "BigChest");
        Assert.True(GameManager.gameManager.AutoSearch.IsAutoSearching);
        Assert.True(Shown(Chest + "Tip"));
        // The run waits for auto search to end; the pick-up request then names 12 and the player
        // stands within 2 units of (10, 0, 10).
        StartTests.RunUntil(() => !GameManager.gameManager.AutoSearch.IsAutoSearching);
        Assert.Equal("{\"ObjId\":12}", Recv("CG_SkillOnGroupPoint"));
        Assert.True(Vector3.Distance(ObjManager.Instance.MainPlayer.Position, new Vector3(10, 0, 10)) <= 2f);
        Assert.Equal(12, GameManager.gameManager.GroupPointsManager.m_CurrentGroupPoint);
        Assert.False(Shown(Chest + "Tip"));
        Assert.Equal(1, PlayerPreferenceData.ShownChestBubble);
        // The click flow sets the bubble preference to 1; it is put back to 0 so other tests start
        // without it.
        PlayerPreferenceData.ShownChestBubble = 0;
    }

    [Fact]
    public void TheChestChosenOnAClickIsPickedUpThoughTheListChangesOnTheWay()
    {
        // From (30, 30), big chest 12 at (20, 20) is about 14.1 away and 11 about 42.4. Small
        // chest 22 at (35, 35) is about 7.1 away and 21 about 42.4.
        StartTests.EnterScene(Server, "\"sceneclass\":118,\"posX\":30,\"posZ\":30");
        Send("GC_CREATE_GROUPPOINT {\"serverid\":11,\"groupid\":6021,\"posX\":0,\"posZ\":0}");
        Send("GC_CREATE_GROUPPOINT {\"serverid\":12,\"groupid\":6021,\"posX\":20,\"posZ\":20}");
        Send("GC_CREATE_GROUPPOINT {\"serverid\":22,\"groupid\":6022,\"posX\":35,\"posZ\":35}");
        UIManager.ShowUI(3030);
        Send("GC_SyncAllGroupPointObjPos {\"GroupPointId\":6021,\"Count\":2,\"ObjIdList\":[11,12],\"ObjXPosList\":[0,20],\"ObjZPosList\":[0,20]}");
        Send("GC_SyncAllGroupPointObjPos {\"GroupPointId\":6022,\"Count\":2,\"ObjIdList\":[21,22],\"ObjXPosList\":[0,35],\"ObjZPosList\":[0,35]}");

        // a resync on the way lists the big chests in another order
        Click(Chest + "BigChest");
        Send("GC_SyncAllGroupPointObjPos {\"GroupPointId\":6021,\"Count\":2,\"ObjIdList\":[12,11],\"ObjXPosList\":[20,0],\"ObjZPosList\":[20,0]}");
        StartTests.RunUntil(() => !GameManager.gameManager.AutoSearch.IsAutoSearching);
        // After the resync reorders the list, the request still names object 12, the chest that
        // was nearest at the click.
        Assert.Equal("{\"ObjId\":12}", Recv("CG_SkillOnGroupPoint"));

        // a small chest collected on the way leaves one fewer in the list
        Click(Chest + "SmallChest");
        Send("GC_SkillOnGroupPointFinish {\"GroupPointId\":6022,\"ObjId\":21}");
        StartTests.RunUntil(() => !GameManager.gameManager.AutoSearch.IsAutoSearching);
        // Object 21 is finished during the walk, and the current group point ends as 22, the small
        // chest still standing.
        Assert.Equal(22, GameManager.gameManager.GroupPointsManager.m_CurrentGroupPoint);
        PlayerPreferenceData.ShownChestBubble = 0;
    }
}
