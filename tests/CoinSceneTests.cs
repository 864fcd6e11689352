using System;
using System.Linq;
using System.Text.RegularExpressions;
using Games.LogicObj;
using Shark;
using UnityEngine;
using Xunit;

public class CoinSceneTests : GameSessionTests
{
    const string Panel = "BaseUIRoot/CoinSceneDamagePanel/Bg/DamageRankPanel/";
    const string Select = "PopUIRoot/CoinSceneSelect/";

    static string Unit(int guid, long damage, string name)
    {
        return "{\"RankId\":60,\"Guid\":" + guid + ",\"LongParam1\":" + damage + ",\"StrParam1\":\"" + name + "\"}";
    }

    int Chosen()
    {
        return Regex.Matches(m_Output.ToString(), "recv CG_ChooseGoldMoney").Count;
    }

    void OpenCards()
    {
        Show(UITYPE.UI_TYPE_COINSCENESELECT);
        CEventManager.Instance.FireEvent(EEventType.Event_CoinSelectSceneEndPanel);
        Player.Frames(2);
    }

    [Fact]
    public void CardPickTurnsShufflesCountsDownAndSendsOneChoice()
    {
        // game time runs five times faster: the countdown is ten seconds
        Time.timeScale = 5f;
        try
        {
            OpenCards();
            var first = UIDriver.Find(Select + "Grid/0").transform.localPosition;
            Assert.Equal("记住奖励的位置", Text(Select + "Title"));
            Assert.True(Shown(Select + "Grid/0/Item") && !Shown(Select + "Grid/0/Back"));
            StartTests.RunUntil(() => Shown(Select + "Grid/2/Back") && !Shown(Select + "Grid/2/Item"), 5);
            StartTests.RunUntil(() => Shown(Select + "CountDown"), 10);
            Assert.Equal("请选择一张卡牌", Text(Select + "Title"));
            Assert.Equal("9秒后自动选择", Text(Select + "CountDown/Label"));

            // the countdown's end picks the card now at the first place
            StartTests.RunUntil(() => Enumerable.Range(0, 3).Any(i => Shown(Select + "Grid/" + i + "/Item")), 15);
            var picked = Enumerable.Range(0, 3).Select(i => UIDriver.Find(Select + "Grid/" + i)).Single(c => Shown(Select + "Grid/" + c.name + "/Item"));
            Assert.Equal(first, picked.transform.localPosition);
            Assert.Equal("{\"ChooseType\":" + (103000941 + int.Parse(picked.name)) + "}", Recv("CG_ChooseGoldMoney"));
            StartTests.RunUntil(() => Shown(Select + "Grid/0/Item") && Shown(Select + "Grid/1/Item") && Shown(Select + "Grid/2/Item"), 5);
            StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UITYPE.UI_TYPE_COINSCENESELECT) == null, 5);

            // a late click is the one choice: the countdown's end sends no second
            OpenCards();
            StartTests.RunUntil(() => Shown(Select + "CountDown") && Text(Select + "CountDown/Label") == "2秒后自动选择", 20);
            Click(Select + "Grid/1");
            Assert.Equal("{\"ChooseType\":103000942}", Recv("CG_ChooseGoldMoney"));
            StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UITYPE.UI_TYPE_COINSCENESELECT) == null, 10);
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
        Singleton<ObjManager>.Instance.MainPlayer = new Obj_MainPlayer { GUID = 7 };
        GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName = "Me";
        Show(UIInfo.CoinSceneDamagePanel);
        Assert.Equal("{\"RankId\":60,\"Page\":0}", Recv("CG_RankList_Ask"));

        var units = Unit(1, 5000, "A") + "," + Unit(7, 3000, "Me") + "," + Unit(3, 900, "C") + "," + Unit(4, 800, "D") + "," + Unit(5, 700, "E") + "," + Unit(6, 600, "F");
        Send("GC_RankList_Ret {\"RankId\":60,\"RankList\":[" + units + "]}", () => UIDriver.Find(Panel + "Scroll/Grid/6") != null);
        Assert.Equal(("A", "5000"), (Text(Panel + "Scroll/Grid/1/Name"), Text(Panel + "Scroll/Grid/1/Damage")));
        Assert.Equal("MS_Dm_05", UIDriver.Find(Panel + "Scroll/Grid/1/Num").GetComponent<UISprite>().spriteName);
        Assert.Equal("4", Text(Panel + "Scroll/Grid/4/NumLabel"));
        Assert.Equal("未上榜", Text(Panel + "Scroll/Grid/6/NumLabel"));
        Assert.Equal("Me", Text(Panel + "Self/Name"));
        Assert.Equal("MS_Dm_06", UIDriver.Find(Panel + "Self/Medal").GetComponent<UISprite>().spriteName);
        Assert.Equal(3000, GameManager.gameManager.PlayerDataPool.CoinSCRankDamage);

        GameManager.gameManager.PlayerDataPool.CoinSCDamage = 9000;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCoinSCDamage);
        Assert.Equal(("9000", "9000"), (Text(Panel + "Scroll/Grid/7/Damage"), Text(Panel + "Self/Damage")));
    }
}
