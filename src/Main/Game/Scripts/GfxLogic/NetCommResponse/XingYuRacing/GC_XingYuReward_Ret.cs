using Shark;
using Games.Item;

/// <summary>
/// Handles XingYu rewards. Only reward type 4 is processed: its items are stored in the player data
/// pool, then a panel is opened or an event fired to show them. A pending mop-up dot is sent at the
/// end.
/// </summary>
public class GC_XingYuReward_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XingYuReward_Ret data = msg as GC_XingYuReward_Ret;
        if (data == null)
        {
            return;
        }

        int type = data.RewardType;
        if(type == 4)
        {
            // 先记录物品
            GameManager.gameManager.PlayerDataPool.XingYuFanPaiItemIDList = data.Items;
            GameManager.gameManager.PlayerDataPool.XingYuFanPaiItemNumList = data.ItemNums;

            // The scene range runs from the sky reward stage to the sea reward stage inclusive,
            // which relies on the enum order of those stages.
            if (GameManager.gameManager.RunningScene >= (int)StageScenario.StageShenYuRacingSkyReward &&
                GameManager.gameManager.RunningScene <= (int)StageScenario.StageShenYuRacingSeaReward)
            {
                // 不要打开Panel，直接处理
                CEventManager.Instance.FireEvent(EEventType.Event_XingYuFanPaiAfterClick);
            }
            else
            {
                // The copy scene items are stored only outside the reward scenes.
                GameManager.gameManager.PlayerDataPool.XingYuCopySceneItemIDList = data.CopyItems;
                GameManager.gameManager.PlayerDataPool.XingYuCopySceneItemNumList = data.CopyItemNums;
                // If the entrance panel is not open, it is shown and no event fires. If it is
                // already open, the event updates it instead.
                if (UIManager.GetUIByUIInfo(UIInfo.XingYuRacingEntranceBtnPanel) == null)
                {
                    UIManager.ShowUI(UIInfo.XingYuRacingEntranceBtnPanel);
                }
                else
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_XingYuFanPaiAfterClick);
                }
            }

            // The flag and scene id are reset after sending, so each mop-up sends one dot with a
            // pass count of 0.
            if (DaDianTempData.DaDian_MopUp)
            {
                var jsonData = ChanConnector.GetJsonData();
                jsonData["event_type"] = "EventStageQuickPass";
                jsonData["StageID"] = DaDianTempData.DaDian_SceneID + "";
                jsonData["PassNum"] = 0 + "";
                SdkEvent.Dot(jsonData);
                DaDianTempData.DaDian_MopUp = false;
                DaDianTempData.DaDian_SceneID = 0;
            }
        }
    } 
}
