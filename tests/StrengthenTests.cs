using Shark;
using Xunit;

// the strengthen guide's rates, from the player's soul powers and war pet
public class StrengthenTests
{
    [Fact]
    public void RatesComeFromSoulPowersAndTheWarPet()
    {
        StartTests.Boot();
        // The units and the tactical level are written into this pool, so it must exist before
        // anything is added.
        StartTests.RunUntil(() => GameManager.gameManager != null && GameManager.gameManager.PlayerDataPool != null);
        var data = GameManager.gameManager.PlayerDataPool;
        // The units go straight into the pool's list; no message is involved.
        var units = data.SoulPowerData.m_WELTATROSoulPowerData.PowerDataUnit;
        units.Add(new SoulPowerDataUnit { Id = 1, Level = 2, Step = 1 });
        units.Add(new SoulPowerDataUnit { Id = 2, Level = 0, Step = 0 });
        data.WarPetData.TacticalLevel = 17;

        // 0.5 * 100 * 2 + 2 * 5 * 2 from the levels, 0.5 * 20 from the step; the unlevelled unit adds nothing
        var soul = new AnalyzeLogicSoulPowerCombatPower();
        Assert.Equal("130/500", soul.GetCurRate(DataInstance<Tab_StrengthenBase>.Instance.GetDataById(1)));
        Assert.Equal("2/3", new AnalyzeLogicWarPet().GetCurRate(DataInstance<Tab_StrengthenBase>.Instance.GetDataById(2)));
    }
}
