/*
 * Drives the coin copy scene screens through clicks on UI paths and server replies. It covers the
 * enter screen's checks, its reward, help and rank panels, the three-card pick after the scene
 * ends, and the damage rank HUD. Text, Shown and Click work on objects found by path under the
 * roots kept as constants. Recv, Tip and Output show what the client sent or displayed. The card
 * test speeds up game time and restores it in a finally block so later tests run at normal speed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;
using Xunit;

public class CoinSceneTests : GameSession
{
    const string Panel = "BaseUIRoot/CoinSceneDamagePanel/Bg/DamageRankPanel/";
    const string Select = "PopUIRoot/CoinSceneSelect/";
    const string Enter = "PopUIRoot/CoinSceneEnter/";

    /// <summary>
    /// Builds one rank 60 entry with the guid, the damage in LongParam1 and the name in StrParam1,
    /// the fields the damage HUD test below expects on screen.
    /// </summary>
    static string Unit(int guid, long damage, string name)
    {
        return "{\"RankId\":60,\"Guid\":" + guid + ",\"LongParam1\":" + damage + ",\"StrParam1\":\"" + name + "\"}";
    }

    [Fact]
    public void EnterChecksSceneCopySceneCoolDownCostAndTeamInThatOrder()
    {
        var gm = GameManager.gameManager;
        // The checks run in a fixed order, each shown by its tip. RunningScene 3 cannot enter at
        // all, and 4 is already in the copy scene. Scene 2 moves on to the cooldown check.
        StartTests.EnterScene(Server, "\"sceneclass\":2");
        Show(UITYPE.UI_TYPE_COINSECNE);
        gm.RunningScene = 3;
        Click(Enter + "Enter");
        Assert.Equal("当前场景无法进入副本", Tip);
        gm.RunningScene = 4;
        Click(Enter + "Enter");
        Assert.Equal("您已在副本中", Tip);
        gm.RunningScene = 2;
        // A cooldown ending 60 seconds ahead leaves the same tip as before. One that ended a
        // second ago lets the check reach the cost, which fails while no token is held.
        Send("GC_SyncCopySceneCDTime {\"CopySceneId\":1400,\"CDTime\":" + ServerSeconds(60) + "}", () => gm.IsCopySceneCD(1400));
        Click(Enter + "Enter");
        Assert.Equal("您已在副本中", Tip);
        Send("GC_SyncCopySceneCDTime {\"CopySceneId\":1400,\"CDTime\":" + ServerSeconds(-1) + "}", () => !gm.IsCopySceneCD(1400));
        Click(Enter + "Enter");
        Assert.Equal("金币副本令不足", Tip);

        // the cost is counted when the screen opens
        UIManager.CloseUI(UITYPE.UI_TYPE_COINSECNE);
        // One item 20001 is enough to pay, and team 5 makes the player a team member, so the team
        // check is reached next.
        Send("GC_UPDATE_CONTAINER {\"ContainerType\":1,\"ItemList\":[{\"Guid\":1,\"Id\":20001,\"Count\":1}]}");
        Send("GC_SyncTeamInfo {\"TeamId\":5}", () => gm.TeamManager.IsInTeam());
        Listen(EEventType.Event_UpdateTeamInfo);
        Show(UITYPE.UI_TYPE_COINSECNE);
        Click(Enter + "Enter");
        Assert.Equal("组队状态下无法进入，是否离开队伍？", Text("MessageUIRoot/MessageBox/Content"));
        Assert.Equal(("确定", "打开队伍"), (Text("MessageUIRoot/MessageBox/OK/Label"), Text("MessageUIRoot/MessageBox/Cancel/Label")));
        // Cancel fires UpdateTeamInfo, asks for the team screen and closes the enter screen. OK,
        // tried next, sends CG_LeaveTeam and closes it too.
        Click("MessageUIRoot/MessageBox/Cancel");
        Assert.Equal(new[] { "UpdateTeamInfo" }, Fired);
        Assert.Contains("no UI " + UITYPE.UI_TYPE_TEAM, Log.ToString());
        Assert.Null(UIManager.GetUIByUIInfo(UITYPE.UI_TYPE_COINSECNE));
        Show(UITYPE.UI_TYPE_COINSECNE);
        Click(Enter + "Enter");
        Click("MessageUIRoot/MessageBox/OK");
        Assert.Equal("{}", Recv("CG_LeaveTeam"));
        Assert.Null(UIManager.GetUIByUIInfo(UITYPE.UI_TYPE_COINSECNE));

        Send("GC_SyncTeamInfo {\"TeamId\":0}", () => !gm.TeamManager.IsInTeam());
        Show(UITYPE.UI_TYPE_COINSECNE);
        // Out of the team, entry passes every check, closes the screen and asks for copy scene
        // 1400.
        Click(Enter + "Enter");
        Assert.Null(UIManager.GetUIByUIInfo(UITYPE.UI_TYPE_COINSECNE));
        Assert.Equal("{\"CopySceneId\":1400}", Recv("CG_RequestGoToCopyScene"));
    }

    [Fact]
    public void EnterScreenShowsCostAndAwardsAndOpensRewardsRankAndHelp()
    {
        Send("GC_UPDATE_CONTAINER {\"ContainerType\":1,\"ItemList\":[{\"Guid\":1,\"Id\":20001,\"Count\":1}]}");
        Show(UITYPE.UI_TYPE_COINSECNE);
        // With one token held, the cost reads 1/1 and three award items are listed.
        Assert.Equal("1/1", Text(Enter + "Cost/Count"));
        Assert.Equal(3, UIDriver.Find(Enter + "Award/Scroll/Grid").transform.childCount);

        Click(Enter + "Reward");
        var rows = UIDriver.Find(Enter + "RewardPanel/Scroll/Grid").transform;
        // The reward panel has four rows. The first shows an icon with sprite 1 and one item; the
        // fourth shows the description 4 in place of an icon.
        Assert.Equal(4, rows.childCount);
        Assert.True(rows.GetChild(0).Find("Icon").gameObject.activeSelf && !rows.GetChild(0).Find("Desc").gameObject.activeSelf);
        Assert.Equal("1", rows.GetChild(0).Find("Icon").GetComponent<UISprite>().spriteName);
        Assert.Equal(1, rows.GetChild(0).Find("ItemList").childCount);
        Assert.True(rows.GetChild(3).Find("Desc").gameObject.activeSelf && !rows.GetChild(3).Find("Icon").gameObject.activeSelf);
        Assert.Equal("4", rows.GetChild(3).Find("Desc").GetComponent<UILabel>().text);
        Click(Enter + "RewardPanel/Close");
        Assert.False(Shown(Enter + "RewardPanel"));

        Click(Enter + "Help");
        Assert.Equal(("金币副本", "击败怪物获得金币，\n伤害越高奖励越多"), (Text("MessageUIRoot/MessageBox/Title"), Text("MessageUIRoot/MessageBox/Content")));
        Click("MessageUIRoot/MessageBox/OK");

        // Rank closes the enter screen, caches rank base id 60 and asks for the rank screen.
        Click(Enter + "Rank");
        Assert.Null(UIManager.GetUIByUIInfo(UITYPE.UI_TYPE_COINSECNE));
        Assert.Equal(60, GameManager.gameManager.RankManager.CacheRankeBaseId);
        Assert.Contains("no UI " + UITYPE.UI_TYPE_RANK, Log.ToString());
    }

    int Chosen()
    {
        // Output keeps every sent message, including those already read with Recv, so this counts
        // all choices sent during the test.
        return Regex.Matches(Output.ToString(), "recv CG_ChooseGoldMoney").Count;
    }

    void OpenCards()
    {
        // The end message opens the card screen. Waiting for the third card means all three are
        // built.
        Send("GC_CoinSceneEnd {}", () => Shown(Select + "Grid/2"));
    }

    [Fact]
    public void CardPickTurnsShufflesCountsDownAndSendsOneChoice()
    {
        // game time runs five times faster: the countdown is ten seconds
        Time.timeScale = 5f;
        try
        {
            OpenCards();
            // The first card's place is kept so that a later check can show the automatic pick is
            // whichever card has been shuffled into it.
            var first = UIDriver.Find(Select + "Grid/0").transform.localPosition;
            Assert.Equal("记住奖励的位置", Text(Select + "Title"));
            Assert.True(Shown(Select + "Grid/0/Item") && !Shown(Select + "Grid/0/Back"));
            // The second argument of RunUntil bounds the wait: the cards turn face down within 5,
            // and the countdown shows within 10.
            StartTests.RunUntil(() => Shown(Select + "Grid/2/Back") && !Shown(Select + "Grid/2/Item"), 5);
            StartTests.RunUntil(() => Shown(Select + "CountDown"), 10);
            Assert.Equal("请选择一张卡牌", Text(Select + "Title"));
            Assert.Equal("9秒后自动选择", Text(Select + "CountDown/Label"));

            // the countdown's end picks the card now at the first place
            StartTests.RunUntil(() => Enumerable.Range(0, 3).Any(i => Shown(Select + "Grid/" + i + "/Item")), 15);
            var picked = Enumerable.Range(0, 3).Select(i => UIDriver.Find(Select + "Grid/" + i)).Single(c => Shown(Select + "Grid/" + c.name + "/Item"));
            Assert.Equal(first, picked.transform.localPosition);
            // The choice id is 103000941 plus the card's name, so card 0 sends 103000941 and card
            // 2 sends 103000943.
            Assert.Equal("{\"ChooseType\":" + (103000941 + int.Parse(picked.name)) + "}", Recv("CG_ChooseGoldMoney"));
            StartTests.RunUntil(() => Shown(Select + "Grid/0/Item") && Shown(Select + "Grid/1/Item") && Shown(Select + "Grid/2/Item"), 5);
            StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UITYPE.UI_TYPE_COINSCENESELECT) == null, 5);

            // a late click is the one choice: the countdown's end sends no second
            OpenCards();
            // Card 1 is clicked with two seconds left, which sends 103000942.
            StartTests.RunUntil(() => Shown(Select + "CountDown") && Text(Select + "CountDown/Label") == "2秒后自动选择", 20);
            Click(Select + "Grid/1");
            Assert.Equal("{\"ChooseType\":103000942}", Recv("CG_ChooseGoldMoney"));
            StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UITYPE.UI_TYPE_COINSCENESELECT) == null, 10);
            // A CG_LeaveTeam is sent and read back before the count. Two choices in all means the
            // countdown's end added none after the click.
            NetworkSystem.Instance.SendMessage(new CG_LeaveTeam());
            Recv("CG_LeaveTeam");
            Assert.Equal(2, Chosen());
        }
        finally
        {
            Time.timeScale = 1f;
        }
    }

    [Fact]
    public void DamageHudAsksForRank60ListsTheRowsAndRaisesTheOwnDamage()
    {
        var player = StartTests.EnterScene(Server, "\"sceneclass\":2");
        Send("GC_PLAYER_BASEATTR {\"Guid\":7,\"RoleName\":\"Me\"}", () => player.GUID == 7);
        // Showing HUD 3065 asks for page 0 of rank 60.
        Show(3065);
        Assert.Equal("{\"RankId\":60,\"Page\":0}", Recv("CG_RankList_Ask"));

        var units = Unit(1, 5000, "A") + "," + Unit(7, 3000, "Me") + "," + Unit(3, 900, "C") + "," + Unit(4, 800, "D") + "," + Unit(5, 700, "E") + "," + Unit(6, 600, "F");
        // Six entries fill rows 1 to 6. The own guid 7 entry gives CoinSCRankDamage its 3000.
        Send("GC_RankList_Ret {\"RankId\":60,\"RankList\":[" + units + "]}", () => UIDriver.Find(Panel + "Scroll/Grid/6") != null);
        Assert.Equal(("A", "5000"), (Text(Panel + "Scroll/Grid/1/Name"), Text(Panel + "Scroll/Grid/1/Damage")));
        // Rank 1 carries medal sprite MS_Dm_05, and the own row, ranked second, carries MS_Dm_06.
        // Row 4 shows a number label, and row 6 shows the unranked text instead.
        Assert.Equal("MS_Dm_05", UIDriver.Find(Panel + "Scroll/Grid/1/Num").GetComponent<UISprite>().spriteName);
        Assert.Equal("4", Text(Panel + "Scroll/Grid/4/NumLabel"));
        Assert.Equal("未上榜", Text(Panel + "Scroll/Grid/6/NumLabel"));
        Assert.Equal("Me", Text(Panel + "Self/Name"));
        Assert.Equal("MS_Dm_06", UIDriver.Find(Panel + "Self/Medal").GetComponent<UISprite>().spriteName);
        Assert.Equal(3000, GameManager.gameManager.PlayerDataPool.CoinSCRankDamage);

        // A damage sync raises the own damage to 9000, both in the Self row and in a row 7 of the
        // grid.
        Send("GC_SyncCoinSCDamage {\"Damage\":9000}", () => Text(Panel + "Self/Damage") == "9000");
        Assert.Equal("9000", Text(Panel + "Scroll/Grid/7/Damage"));
    }
}
