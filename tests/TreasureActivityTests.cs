/*
 * Opens the treasure hunt activity window and checks its two tabs, the all-people missions and the
 * limited shop, against one GC_TreasureHunt_Ret. Open shows the window, checks the Action 1
 * request, sends the answer and switches tab; the tests then click buttons and read their requests
 * with Recv. Each test closes the windows it opened in finally.
 */
using System;
using Shark;
using Xunit;

public class TreasureActivityTests : GameSession
{
    const string UI = "PopUIRoot/TreasureActivityUI/";
    const string AllPeople = UI + "PanelContainer/AllPeople/ItemPanel/ItemSV/ItemGrid/";
    const string Shop = UI + "PanelContainer/TimeLimited/ItemPanel/ItemSV/ItemGrid/";

    // opened, asking for the activity, the server's answer in, on the tab
    void Open(int tab)
    {
        var data = GameManager.gameManager.PlayerDataPool.TreasureActivityData;
        // The list object is taken before the answer, so the wait ends once GetMissionList returns
        // a different object, that is, once the answer has been stored.
        var missions = data.GetMissionList();
        UIManager.ShowUI(EUIID.UI_TreasureActivity);
        Assert.Equal("{\"Action\":1}", Recv("CG_TreasureHunt_Ask"));
        Send("GC_TreasureHunt_Ret {\"MissionList\":[{\"Id\":1,\"Status\":1},{\"Id\":2,\"Progress\":1,\"Target\":3,\"Status\":0},{\"Id\":3,\"Status\":2}]," +
            "\"ShopList\":[{\"Id\":1,\"Sold\":2},{\"Id\":2},{\"Id\":3,\"Sold\":1}]}", () => data.GetMissionList() != missions);
        Click(UI + "Scroll View/RightTabBtns/TabBtn" + tab);
    }

    [Fact]
    public void AllPeopleMissionsAskForRewardsOrGoToTheirScreenAndTheTabIsKept()
    {
        var config = GameManager.gameManager.ServerCfg;
        try
        {
            // The end is 2 days, 3 hours and 1 minute ahead. The extra minute keeps the remaining
            // hours at 3 while the test runs, so the label reads 2 days 3 hours.
            config.TreasureHuntEndTime = ServerTimeHelper.GetCurDateTime().AddDays(2).AddHours(3).AddMinutes(1);
            Open(0);
            Assert.True(Shown(UI + "Scroll View/RightTabBtns/TabBtn0/RedPoint"));
            // Mission 1 with Status 1 shows GetBtn, and mission 3 with Status 2 shows the Get
            // mark. Mission 2 with Status 0 shows GoBtn and the condition text 1671102 filled with
            // Progress 1 and Target 3.
            Assert.Equal(StrDictionary.GetClientDictionaryString(1671102, 1, 3), Text(AllPeople + "2/Condition"));
            Assert.Equal((true, false, false), (Shown(AllPeople + "1/GetBtn"), Shown(AllPeople + "1/GoBtn"), Shown(AllPeople + "1/Get")));
            Assert.Equal((false, true), (Shown(AllPeople + "2/GetBtn"), Shown(AllPeople + "2/GoBtn")));
            Assert.True(Shown(AllPeople + "3/Get"));
            Assert.Equal(101, ComponentFactory.Inst.GetComponent<UIItemCtrl>(UIDriver.Find(AllPeople + "1/Grid").transform.GetChild(0).gameObject).Item.ItemId);
            StartTests.RunUntil(() => Text(UI + "PanelContainer/AllPeople/TimeLabel").Length > 0);
            Assert.Equal("2" + Utils.Day + "3" + Utils.Hour, Text(UI + "PanelContainer/AllPeople/TimeLabel"));
            // Moving the end to now turns the label into dictionary text 1671001.
            config.TreasureHuntEndTime = ServerTimeHelper.GetCurDateTime();
            StartTests.RunUntil(() => Text(UI + "PanelContainer/AllPeople/TimeLabel") == StrDictionary.GetClientDictionaryString(1671001));

            // GetBtn asks with Action 2 and the mission id; GoBtn opens UI 872.
            Click(AllPeople + "1/GetBtn");
            Assert.Equal("{\"Action\":2,\"Param\":1}", Recv("CG_TreasureHunt_Ask"));
            Click(AllPeople + "2/GoBtn");
            Assert.NotNull(UIManager.GetUIByUIInfo(872));
            UIManager.CloseUI(872);

            // The chosen tab is kept: after closing, the reopened window shows tab 1 and its
            // Select mark.
            Click(UI + "Scroll View/RightTabBtns/TabBtn1");
            Assert.Equal((false, true), (Shown(UI + "PanelContainer/AllPeople"), Shown(UI + "PanelContainer/TimeLimited")));
            Click(UI + "CloseBtn");
            Assert.Null(UIManager.GetUIByUIInfo(EUIID.UI_TreasureActivity));
            UIManager.ShowUI(EUIID.UI_TreasureActivity);
            var reopened = UIManager.GetUIByUIInfo(EUIID.UI_TreasureActivity).transform;
            Assert.True(reopened.Find("PanelContainer/TimeLimited").gameObject.activeInHierarchy);
            Assert.True(reopened.Find("Scroll View/RightTabBtns/TabBtn1/Select").gameObject.activeInHierarchy);
        }
        finally
        {
            UIManager.CloseUI(872);
            UIManager.CloseUI(EUIID.UI_TreasureActivity);
        }
    }

    // coin short: the buy-diamond screen; flexible money counts the coins too; other money is the server's to check
    [Fact]
    public void LimitedShopBuysOnlyWhatTheMoneyCovers()
    {
        try
        {
            Open(1);
            // Shop item 1 shows 100 before and 80 now, the discount text 2010012 filled with 8,
            // and 2/5 from Sold 2.
            Assert.Equal(("天机礼包", StrDictionary.GetClientDictionaryString(2010012, 8)), (Text(Shop + "1/Name"), Text(Shop + "1/Discount")));
            Assert.Equal(("100", "80", "2/5"), (Text(Shop + "1/Before/Price"), Text(Shop + "1/Now/Price"), Text(Shop + "1/Limited")));
            Assert.Equal(Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_YUANBAO), UIDriver.Find(Shop + "1/Now/Icon").GetComponent<UISprite>().spriteName);

            // Flexible money stays at 10 throughout. Item 1 fails at 79 coins and goes through at
            // 80, item 2 fails at 19 and goes through at 20, and item 3 is asked for at 19.
            SetMoney(MONEYTYPE.MONEY_COIN, 79);
            SetMoney(MONEYTYPE.MONEY_FLEXIBLE, 10);
            Assert.Contains("ShowUI: no UI " + EUIID.UI_TipBuyZuanShi, Click(Shop + "1/BuyBtn"));
            SetMoney(MONEYTYPE.MONEY_COIN, 19);
            Assert.Contains("ShowUI: no UI " + EUIID.UI_TipBuyZuanShi, Click(Shop + "2/BuyBtn"));
            Click(Shop + "3/BuyBtn");
            Assert.Equal("{\"Action\":3,\"Param\":3}", Recv("CG_TreasureHunt_Ask"));
            SetMoney(MONEYTYPE.MONEY_COIN, 20);
            Click(Shop + "2/BuyBtn");
            Assert.Equal("{\"Action\":3,\"Param\":2}", Recv("CG_TreasureHunt_Ask"));
            SetMoney(MONEYTYPE.MONEY_COIN, 80);
            Click(Shop + "1/BuyBtn");
            Assert.Equal("{\"Action\":3,\"Param\":1}", Recv("CG_TreasureHunt_Ask"));
            // Exactly three buy requests (Action 3) appear, so the failed clicks sent none.
            Assert.Equal(3, Output.ToString().Split("recv CG_TreasureHunt_Ask {\"Action\":3").Length - 1);
        }
        finally
        {
            UIManager.CloseUI(EUIID.UI_TreasureActivity);
        }
    }
}
