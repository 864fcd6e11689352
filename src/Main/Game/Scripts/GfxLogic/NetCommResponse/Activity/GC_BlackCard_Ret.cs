/*
 * Stores the black card data from a reply and dispatches an event by the reply action. The old
 * VipCard is compared with the new one before the stored data is replaced, so a change in card
 * fires its own event. Actions with no branch only store data and, if needed, fire the card change
 * event.
 */
using Shark;
using System;

public class GC_BlackCard_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_BlackCard_Ret data = msg as GC_BlackCard_Ret;
        if (data == null)
        {
            return;
        }
        // When no black card data was stored yet, this stays false, so the first reply never fires
        // the VipCard update event.
        bool vipCardChanged = false;
        if (GameManager.gameManager.PlayerDataPool.BlackCardData != null &&
            GameManager.gameManager.PlayerDataPool.BlackCardData.VipCard != data.Data.VipCard)
        {
            vipCardChanged = true;
        }
        // The overwrite has to come after the comparison, or the old card value would be lost.
        GameManager.gameManager.PlayerDataPool.BlackCardData = data.Data;

        if (vipCardChanged)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_VipCardUpdate);
        }

        if (data.Action == (int)GC_BlackCard_Ret.EBCActionCallBackType.Event_BCTypeInitReturn)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_Sync);
            // 初始化时也刷新红点
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenuRedPoint);
        }
        else if (data.Action == (int)GC_BlackCard_Ret.EBCActionCallBackType.Event_BCTypeTaskRewardsReturn)
        {
            // The three reward branches forward Param unchanged to their listeners.
            CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_GetTaskRewards, data.Param);
        }
        else if (data.Action == (int)GC_BlackCard_Ret.EBCActionCallBackType.Event_BCTypeFreeRewardsReturn)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_GetFreeRewards, data.Param);
        }
        else if (data.Action == (int)GC_BlackCard_Ret.EBCActionCallBackType.Event_BCTypePaidRewardsReturn)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_GetPaidRewards, data.Param);
        }
        else if (data.Action == (int)GC_BlackCard_Ret.EBCActionCallBackType.Event_BCTypeTotalAwardRewardsReturn)
        {
            // Param chooses between the two total reward events. The TuiBei reward type fires the
            // free event, and any other value fires the paid one.
            if (data.Param == (int)WELTATRO_BlackCard.ERewardType.Type_TuiBei)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_GetTotalFreeRewards);
            }
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_BlackCard_GetTotalPaidRewards);
            }
        }
    }
}
