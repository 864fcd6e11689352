/*
 * Tests the TianJi box: how GC_TianJiBaoGe_Ret is stored and turned into events, and the option
 * panel and box item widgets loaded from their prefabs without the full window. Load puts a prefab
 * under the pop-up root with its class attached, so Click paths under PopUIRoot reach it; each
 * widget test destroys what it loaded in finally. Messages go out through the session's server and
 * requests are read back with Recv.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;
using Xunit;

public class TianJiTests : GameSession
{
    [Fact]
    public void TianJiBaoGeRetStoresTheBoxAndFiresTheEventOfItsType()
    {
        Listen(EEventType.Event_TianJiBaoHe_Confirm, EEventType.Event_TianJiBaoHe_OpenCell, EEventType.Event_StarCraftOccupyNoticeUpdate);
        // Result 0 with Type 5 fires OpenCell with Param 2 and WinPrize true, and stores the box
        // data.
        Send("GC_TianJiBaoGe_Ret {\"Result\":0,\"Type\":5,\"TianJiBaoGeData\":{},\"Param\":2,\"WinPrize\":true}", () => Fired.Count == 1);
        var data = GameManager.gameManager.PlayerDataPool.TianJiBaoGeData;
        Assert.NotNull(data);
        // Type 3 fires Confirm and stores a new data object in place of the first.
        Send("GC_TianJiBaoGe_Ret {\"Result\":0,\"Type\":3,\"TianJiBaoGeData\":{}}", () => Fired.Count == 2);
        Assert.NotSame(data, GameManager.gameManager.PlayerDataPool.TianJiBaoGeData);
        data = GameManager.gameManager.PlayerDataPool.TianJiBaoGeData;

        // The Result 1 message is sent with no wait. The test relies on the notice sent after it,
        // so once the third event fires, the stored data must still be the same object and no
        // TianJi event may have been added.
        Server.Execute("send GC_TianJiBaoGe_Ret {\"Result\":1,\"Type\":3,\"TianJiBaoGeData\":{}}");
        Send("GC_StarCraftOccupyNotice_Ret {}", () => Fired.Count == 3);
        Assert.Equal(new[] { "TianJiBaoHe_OpenCell(2,True)", "TianJiBaoHe_Confirm", "StarCraftOccupyNoticeUpdate([])" }, Fired);
        Assert.Same(data, GameManager.gameManager.PlayerDataPool.TianJiBaoGeData);
    }

    // the widget's own prefab under the pop-up layer, its class attached
    static T Load<T>(string name) where T : ComponentBase, new()
    {
        // Instantiate names the copy with a "(Clone)" suffix; renaming it to the prefab name is
        // what lets the Click paths below match.
        var go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/UI/TianJiBox/" + name), GameObject.Find("UI Root/PopUIRoot").transform);
        go.name = name;
        return ComponentFactory.Inst.CheckAndCreateComponent<T>(go);
    }

    static UIItemCtrl CellItem(TianJiOptionPanel panel, int index)
    {
        // Finds the item control of cell index under the path Cell{index}/Item.
        return ComponentFactory.Inst.GetComponent<UIItemCtrl>(panel.transform.Find("Cell" + index + "/Item").gameObject);
    }

    [Fact]
    public void OptionPanelShowsNineCellsAndOpensOneAfterItsAnimation()
    {
        var panel = Load<TianJiOptionPanel>("TianJiOptionPanel");
        try
        {
            // The cells array marks cells 0 and 4 as opened with 1 and the other seven as locked.
            // Opened cells show an item, and locked cells show LockPart with the price argument
            // 10.
            panel.Open(101, 1, 102, 5, new[] { 1, 0, 0, 0, 1, 0, 0, 0, 0 }, 0, 10, (int)MONEYTYPE.MONEYTYPE_YUANBAO);
            // Cell 0 shows 101, and cell 4 shows 102 with count 5, matching the first four
            // arguments.
            Assert.Equal((101, 102, 5), (CellItem(panel, 0).Item.ItemId, CellItem(panel, 4).Item.ItemId, CellItem(panel, 4).Item.ItemCount));
            for (int i = 0; i < 9; i++)
            {
                bool opened = i == 0 || i == 4;
                Assert.Equal(opened, CellItem(panel, i).gameObject.activeSelf);
                Assert.Equal(!opened, panel.transform.Find("Cell" + i + "/LockPart").gameObject.activeSelf);
            }
            Assert.Equal("10", panel.transform.Find("Cell2/LockPart/Money").GetComponent<UILabel>().text);

            // Opening cell 2 with true plays the red effect on the TYPE_TIP sorting layer, leaves
            // the white one hidden and keeps the item hidden. Item 101 then appears 1.29 to 1.5
            // seconds of game time later.
            panel.OnEvent_TianJiBaoHe_OpenCell(2, true);
            float start = Time.time;
            var red = panel.transform.Find("Cell2/EffectRed");
            StartTests.RunUntil(() => red.gameObject.activeSelf);
            Assert.False(CellItem(panel, 2).gameObject.activeSelf);
            Assert.Equal("TYPE_TIP", red.Find("Particle").GetComponent<ParticleSystemRenderer>().sortingLayerName);
            Assert.False(panel.transform.Find("Cell2/EffectWhite").gameObject.activeSelf);
            StartTests.RunUntil(() => CellItem(panel, 2).gameObject.activeSelf);
            Assert.InRange(Time.time - start, 1.29f, 1.5f);
            Assert.Equal(101, CellItem(panel, 2).Item.ItemId);

            // Close deactivates the panel without destroying it; the finally block destroys it.
            Click("PopUIRoot/TianJiOptionPanel/Close");
            Assert.False(panel.gameObject.activeSelf);
        }
        finally
        {
            UnityEngine.Object.Destroy(panel.gameObject);
        }
    }

    // yuanbao short: the buy-diamond screen; bind yuanbao short: yuanbao may cover it after an OK; enough: asked at once
    [Fact]
    public void LockedCellAsksToOpenOnlyWhenTheMoneyCoversIt()
    {
        var panel = Load<TianJiOptionPanel>("TianJiOptionPanel");
        // All zeros, so all nine cells are locked.
        var cells = new int[9];
        try
        {
            // The price is 100 yuanbao. With 50 the click only logs an attempt to show UI 281;
            // with 200 it asks with Type 5 and the cell index, 3, as Param.
            panel.Open(101, 1, 102, 5, cells, 0, 100, (int)MONEYTYPE.MONEYTYPE_YUANBAO);
            SetMoney(MONEYTYPE.MONEYTYPE_YUANBAO, 50);
            Assert.Contains("ShowUI: no UI 281", Click("PopUIRoot/TianJiOptionPanel/Cell3/LockPart"));
            SetMoney(MONEYTYPE.MONEYTYPE_YUANBAO, 200);
            Click("PopUIRoot/TianJiOptionPanel/Cell3/LockPart");
            Assert.Equal("{\"Type\":5,\"Param\":3}", Recv("CG_TianJiBaoGe_Ask"));

            // The price is 100 in bind yuanbao with 40 held, so 60 must come from yuanbao. At 59
            // the click logs UI 281; at 60 a box shows dictionary text 740125 filled with 60, and
            // OK sends the ask with Param 1.
            panel.Open(101, 1, 102, 5, cells, 0, 100, (int)MONEYTYPE.MONEYTYPE_BindYuanBao);
            SetMoney(MONEYTYPE.MONEYTYPE_BindYuanBao, 40);
            SetMoney(MONEYTYPE.MONEYTYPE_YUANBAO, 59);
            Assert.Contains("ShowUI: no UI 281", Click("PopUIRoot/TianJiOptionPanel/Cell1/LockPart"));
            SetMoney(MONEYTYPE.MONEYTYPE_YUANBAO, 60);
            Click("PopUIRoot/TianJiOptionPanel/Cell1/LockPart");
            Assert.Equal(StrDictionary.GetClientDictionaryString(740125, 60), UIDriver.Find("MessageUIRoot/MessageBox/Content").GetComponent<UILabel>().text);
            Click("MessageUIRoot/MessageBox/OK");
            Assert.Equal("{\"Type\":5,\"Param\":1}", Recv("CG_TianJiBaoGe_Ask"));

            // With 100 bind yuanbao the price is covered, so the ask goes out at once with no box.
            SetMoney(MONEYTYPE.MONEYTYPE_BindYuanBao, 100);
            Click("PopUIRoot/TianJiOptionPanel/Cell4/LockPart");
            Assert.Equal("{\"Type\":5,\"Param\":4}", Recv("CG_TianJiBaoGe_Ask"));
            // Exactly three asks appear in the output, so none of the short clicks sent one.
            Assert.Equal(3, Output.ToString().Split("recv CG_TianJiBaoGe_Ask").Length - 1);
        }
        finally
        {
            UnityEngine.Object.Destroy(panel.gameObject);
        }
    }

    [Fact]
    public void ItemClickSelectsItInTheBoxPanel()
    {
        // The box panel sits on a bare GameObject with no prefab; the items receive it through
        // Init.
        var box = (TianJiBoxPanel)ComponentFactory.Inst.Create(typeof(TianJiBoxPanel), new GameObject("TianJiBoxPanel"));
        var first = Load<TianJiItem>("TianJiItem");
        var second = Load<TianJiItem>("TianJiItem");
        // Load names both copies TianJiItem; renaming the second gives it its own click path.
        second.gameObject.name = "TianJiItem2";
        try
        {
            // The first item uses money type 21 and shows its item bound with price 30; the second
            // uses yuanbao and shows yuanbao's money icon.
            first.Init(0, box, 101, 2, 21, 30, 8);
            second.Init(1, box, 102, 1, (int)MONEYTYPE.MONEYTYPE_YUANBAO, 5, 8);
            Assert.Equal((101, 2, true), (first.ItemId, first.ItemCount, ComponentFactory.Inst.GetComponent<UIItemCtrl>(first.transform.Find("Item").gameObject).Item.BindFlag));
            Assert.Equal(("天机宝珠", "30"), (first.transform.Find("Name").GetComponent<UILabel>().text, first.transform.Find("Price").GetComponent<UILabel>().text));
            Assert.Equal(Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_YUANBAO), second.transform.Find("MoneyIcon").GetComponent<UISprite>().spriteName);
            // Clicking the first item and then the second leaves only the second selected, with
            // the first showing UnselectBg again.
            Click("PopUIRoot/TianJiItem");
            Click("PopUIRoot/TianJiItem2");
            Assert.Equal((false, true), (first.transform.Find("SelectBg").gameObject.activeSelf, first.transform.Find("UnselectBg").gameObject.activeSelf));
            Assert.True(second.transform.Find("SelectBg").gameObject.activeSelf);
        }
        finally
        {
            UnityEngine.Object.Destroy(first.gameObject);
            UnityEngine.Object.Destroy(second.gameObject);
            UnityEngine.Object.Destroy(box.gameObject);
        }
    }
}
