/*
 * Opens the world boss page for scene 2000, which is set just before, and checks its rows against
 * a GC_SyncWorldBossInfo message. It then checks that clicking a row asks to go to that boss, that
 * a second sync redraws the row and the challenge count, and that the countdown reaching zero
 * shows the boss alive again.
 */
using System;
using Shark;
using Xunit;

public class ShenMoStageTests : GameSession
{
    const string List = "BaseUIRoot/ShenMoStageUI/ScrollView/List/";

    [Fact]
    public void BossRowsShowStateAndGoToAndTheCountdownRevivesTheBoss()
    {
        var data = GameManager.gameManager.PlayerDataPool;
        data.SetSceneId(2000, 1);
        Show(3066);
        // ServerSeconds(65) puts boss 2's respawn 65 seconds ahead. The regex below accepts 1:03
        // to 1:05 to allow for time passing before the label is read.
        Send("GC_SyncWorldBossInfo {\"SceneId\":2000,\"BossList\":[{\"WorldBossId\":2,\"RespawnTime\":" + ServerSeconds(65) + "}],"
            + "\"TireList\":[{\"Tired\":1,\"DieCount\":1,\"TotalCount\":3}]}", () => Shown(List + "2/Time"));

        // Boss 1 is not in BossList, so its row shows alive with no countdown.
        Assert.Equal(("Lv.400", "噬魂魔尊", "8阶"), (Text(List + "1/Level"), Text(List + "1/Name"), Text(List + "1/EquipOrder")));
        Assert.True(Shown(List + "1/Alive") && !Shown(List + "1/Time"));
        Assert.True(!Shown(List + "2/Alive") && Shown(List + "2/Time"));
        Assert.Matches("^00:01:0[3-5]$", Text(List + "2/Time"));
        Assert.Null(UIDriver.Find(List + "3"));
        // TotalCount 3 less DieCount 1 leaves 2 challenges.
        Assert.Equal("剩余挑战次数：2/3", Text("BaseUIRoot/ShenMoStageUI/Challenge"));

        Click(List + "2/Container");
        Assert.Equal("{\"WorldBossId\":2}", Recv("CG_RequestGoToWorldBoss"));

        // a boss's change redraws its row; its countdown's end revives it
        Send("GC_SyncWorldBossInfo {\"BossList\":[{\"WorldBossId\":2,\"RespawnTime\":" + ServerSeconds(2) + "}],"
            + "\"TireList\":[{\"Tired\":1,\"DieCount\":3,\"TotalCount\":3}]}", () => Text(List + "2/Time").StartsWith("00:00:0"));
        // DieCount 3 equals TotalCount 3, so the used-up text appears with 0/3.
        Assert.Equal("挑战次数已用完：0/3", Text("BaseUIRoot/ShenMoStageUI/Challenge"));
        // The respawn is now 2 seconds ahead, and up to 5 seconds of wall clock are allowed for
        // the row to turn alive.
        StartTests.RunUntil(() => Shown(List + "2/Alive"), 5);
        Assert.False(Shown(List + "2/Time"));
    }
}
