// the ShenYu red points, from the XingYu racing data
public class ShenYuData
{
    public bool RacingMenPiaoRewardRedPoint()
    {
        return GameManager.gameManager.XingYuRacingManager.HasMenPiaoReward;
    }

    public bool RacingRewardRedPoint()
    {
        return GameManager.gameManager.XingYuRacingManager.HasRacingReward;
    }
}
