using System;
using Games.LogicObj;
using Shark;
using UnityEngine;
using Xunit;

public class CoinSceneTests : GameSessionTests
{
    const string Panel = "BaseUIRoot/CoinSceneDamagePanel/Bg/DamageRankPanel/";

    static string Unit(int guid, long damage, string name)
    {
        return "{\"RankId\":60,\"Guid\":" + guid + ",\"LongParam1\":" + damage + ",\"StrParam1\":\"" + name + "\"}";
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
