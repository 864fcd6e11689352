// scene ids of story stages
public enum StageScenario
{
    StageShenYuRacingSkyReward = 986,
    StageShenYuRacingSeaReward = 988,
}
