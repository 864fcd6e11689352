/*
 * Enters scene class 2, opens the home screen 3067 and goes through its buttons. Each list opens
 * and closes, the boss button requests world boss 1, a card row opens its view, and a recharge row
 * calls the pay connector.
 */
using System;
using System.Reflection;
using Games.LogicObj;
using Shark;
using Xunit;

public class ReviewHomeTests : GameSession
{
    const string Home = "BaseUIRoot/IOSTiShen/";

    [Fact]
    public void ListsOpenAndCloseACardOpensItsViewAndRechargePays()
    {
        StartTests.EnterScene(Server, "\"sceneclass\":2");
        Show(3067);
        // Each name is both a button under Buttons and a page of the same name under the home
        // root.
        foreach (var list in new[] { "Mission", "Card", "Bag", "Rank", "Recharge" })
        {
            Click(Home + "Buttons/" + list);
            Assert.True(Shown(Home + list));
            Click(Home + list + "/Close");
            Assert.False(Shown(Home + list));
        }
        Click(Home + "Buttons/Boss");
        Assert.Equal("{\"WorldBossId\":1}", Recv("CG_RequestGoToWorldBoss"));

        Click(Home + "Buttons/Card");
        // There is no row for card 120000009, and the card 120000006 row opens no view, while the
        // 120000005 row does.
        Assert.Null(UIDriver.Find(Home + "Card/Scroll/Grid/120000009"));
        Click(Home + "Card/Scroll/Grid/120000006");
        Assert.False(Shown(Home + "CardShow"));
        Click(Home + "Card/Scroll/Grid/120000005");
        Assert.Equal("剑仙", Text(Home + "CardShow/LeftInfo/CardParent/NameLabel"));
        Click(Home + "CardShow/Close");
        Assert.False(Shown(Home + "CardShow"));

        Click(Home + "Buttons/Recharge");
        Assert.Equal("60元宝     $0.99", Text(Home + "Recharge/List/Scroll View/Grid/1/Label"));
        Assert.Null(UIDriver.Find(Home + "Recharge/List/Scroll View/Grid/3"));
        Click(Home + "Recharge/List/Scroll View/Grid/2/GoTo");
        Assert.Contains("ChanConnector.Pay(300元宝, 2, 1, 3000", Log.ToString());

        // nextPayTime is set back to 0 after the pay call.
        typeof(Utils).GetField("nextPayTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0f);
    }
}
