/*
 * Handles the lottery reply by its Type. Type 0 is a draw, Type 1 locks draw positions and Type 2
 * asks for the item display to refresh; any other Type does nothing. For a successful draw the
 * drawn items are collected into a list, the draw UI 883 is opened if needed, and the list is
 * passed to it by event.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.Item;
using Shark;

// 容遥抽奖数据
public class GC_RongYaoLottery_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_RongYaoLottery_Ret ret = msg as GC_RongYaoLottery_Ret;
        if (ret == null) { return; }
        if (ret.Type == 0) // 抽奖
        {
            // A draw whose Result is not 1 fires no events and ends at the return below.
            if (ret.Result == 1)
            {
                var starNum = new List<int>();
                var itemsList = new List<CItem>();
                // ItemCount is read at the same index as ItemId, so both lists are expected to be
                // the same length. Ids missing from the common item table are left out of the
                // list, but the bottom-item event still fires for every id. Each kept item gets a
                // star value of -1, so the two lists stay index-aligned.
                for (int i = 0; i < ret.ItemId.Count; i++)
                {
                    var normalMapItem = new CItem();
                    var commonItem = DataInstance<Tab_CommonItem>.Instance.GetDataById(ret.ItemId[i]);
                    if (commonItem != null)
                    {
                        normalMapItem.ItemId = ret.ItemId[i];
                        normalMapItem.ItemCount = ret.ItemCount[i];
                        starNum.Add(-1);
                        itemsList.Add(normalMapItem);
                    }

                    // 非背包道具抽取, 身上道具减少, 主动刷新道具
                    CEventManager.Instance.FireEvent(EEventType.Event_DZGDBottomItemStageUpdate, ret.ItemId[i]);
                }

                // If UI 883 is already open, the drawn items go to it at once. Otherwise they are
                // delivered in the ShowUI callback, which ignores its success flag.
                if (UIManager.GetUIByUIInfo(883) != null)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_DZGDrawItemUpdate, itemsList, starNum);
                }
                else
                {
                    UIManager.ShowUI(883, (bSuccess, param) =>
                    { 
                        CEventManager.Instance.FireEvent(EEventType.Event_DZGDrawItemUpdate, itemsList, starNum);
                    });
                }

                // This fires straight after the ShowUI call and does not wait for the callback.
                CEventManager.Instance.FireEvent(EEventType.Event_DZGDrawPointUpdate);
            }

            return;
        }
        
        // Locking only fires the bottom-item stage event once per returned id.
        if (ret.Type == 1) // 抽取位置加锁
        {
            for (int i = 0; i < ret.ItemId.Count; i++)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_DZGDBottomItemStageUpdate, ret.ItemId[i]);
            }

            return;
        }

        // Type 2 fires only the general item update event.
        if (ret.Type == 2) // 更新抽卡页面相关的道具
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateItem);
        }
    }
}
