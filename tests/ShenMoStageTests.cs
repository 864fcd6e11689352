using System;
using Shark;
using Xunit;

public class ShenMoStageTests : GameSessionTests
{
    const string List = "BaseUIRoot/ShenMoStageUI/ScrollView/List/";

    [Fact]
    public void BossRowsShowStateAndGoToAndTheCountdownRevivesTheBoss()
    {
        var data = GameManager.gameManager.PlayerDataPool;
        data.SetSceneId(2000, 1);
        data.WorldBossData.BossRespawnTime[2] = ServerTimeHelper.CurServerTime + 65000;
        data.WorldBossData.TireDieCount[1] = 1;
        data.WorldBossData.TireTotalCount[1] = 3;
        Show(3066);
        CEventManager.Instance.FireEvent(EEventType.Event_InitBossInfo);

        Assert.Equal(("Lv.400", "噬魂魔尊", "8阶"), (Text(List + "1/Level"), Text(List + "1/Name"), Text(List + "1/EquipOrder")));
        Assert.True(Shown(List + "1/Alive") && !Shown(List + "1/Time"));
        Assert.True(!Shown(List + "2/Alive") && Shown(List + "2/Time"));
        Assert.Matches("^00:01:0[45]$", Text(List + "2/Time"));
        Assert.Null(UIDriver.Find(List + "3"));
        Assert.Equal("剩余挑战次数：2/3", Text("BaseUIRoot/ShenMoStageUI/Challenge"));

        Click(List + "2/Container");
        Assert.Equal("{\"WorldBossId\":2}", Recv("CG_RequestGoToWorldBoss"));

        data.WorldBossData.BossRespawnTime[2] = ServerTimeHelper.CurServerTime - 1;
        StartTests.RunUntil(() => Shown(List + "2/Alive"), 5);
        Assert.False(Shown(List + "2/Time"));
    }
}
