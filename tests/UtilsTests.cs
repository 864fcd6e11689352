/*
 * Checks that number, time and colour formatting in Utils uses the unit strings loaded at startup,
 * so every check first boots the start and waits for those strings.
 */
using UnityEngine;
using Xunit;

public class UtilsTests
{
    // the unit strings come from the string table when the start sets up its managers
    static void Started()
    {
        // Clearing Hour2 first makes the wait below depend on this boot and not on a value left by
        // an earlier test.
        Utils.Hour2 = null;
        StartTests.Boot();
        StartTests.RunUntil(() => Utils.Hour2 != null);
    }

    [Fact]
    public void NumbersTimesAndColoursUseTheStartsUnitStrings()
    {
        Started();
        Assert.Equal("999", Utils.GetExpString(999));
        // 123456 rounds up to 12.35 here, while GetCombatString below gives 12.34 for the same
        // number.
        Assert.Equal("12.35万", Utils.GetExpString(123456));
        Assert.Equal("2.50亿", Utils.GetExpString(250000000));
        Assert.Equal("12.34万", Utils.GetCombatString(123456));

        Assert.Equal("1小时2分5秒", Utils.GetTimeStrBySec(3725));
        Assert.Equal("0分", Utils.GetTimeStrBySec(0));
        Assert.Equal("1分", Utils.GetTimeStrBySec(60));
        Assert.Equal("01:02:05", Utils.GetTimeDiffFormatString(3725));
        Assert.Equal("00:00:00", Utils.GetTimeDiffFormatString(-5));

        var red = Utils.GetColorByString("[ff0000]");
        Assert.Equal((1f, 0f, 0f), (red.r, red.g, red.b));
        var green = Utils.GetColorByString(null, true, 1);
        Assert.Equal(0x34 / 255f, green.r, 4);
        Assert.Equal(0f, Utils.GetColorByString("abc").r);
    }
}
