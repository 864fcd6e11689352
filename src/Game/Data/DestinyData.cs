// the Destiny function's three parts: the points the player may still spend in each
public class DestinyData
{
    public int NatalChartPoint;
    public int GalaxyPoint;
    public int SpiritPoint;
}

// the Destiny screen's natal chart page: how many of its points can be spent now
public class DestinyUI_NatalChart
{
    public static int IsMeetCondition()
    {
        return GameManager.gameManager.PlayerDataPool.DestinyData.NatalChartPoint;
    }
}

public class DestinyUI_Galaxy
{
    public static int IsMeetCondition()
    {
        return GameManager.gameManager.PlayerDataPool.DestinyData.GalaxyPoint;
    }
}

public class DestinyUI_Spirit
{
    public static int IsMeetCondition()
    {
        return GameManager.gameManager.PlayerDataPool.DestinyData.SpiritPoint;
    }
}
