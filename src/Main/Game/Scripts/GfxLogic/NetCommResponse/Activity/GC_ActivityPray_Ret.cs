/*
 * Handles pray activity replies. The whole message goes to ActivityPrayData before any branch, so
 * listeners see updated data. The action then picks the feedback: record refresh on init, a single
 * drawn item on one draw, a result panel or ten-draw event on a ten draw, or a shop refresh. A red
 * point check follows every reply, including actions no branch matches.
 */
using System;
using System.Collections.Generic;
using Shark;
using Games.Item;


public class GC_ActivityPray_RetHandler
{
    public static void Execute(object msg)
    {
        GC_ActivityPray_Ret data = msg as GC_ActivityPray_Ret;
        if (data == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.ActivityPrayData.UpdateDataByMessage(data);
        if (data.Action == (int)GC_ActivityPray_Ret.EActivityPrayAction.Event_AactivityPrayInit)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ActivityPrayRecordUpdate);
        }
        else if (data.Action == (int)GC_ActivityPray_Ret.EActivityPrayAction.Event_AactivityPrayOnce)
        {
            // A single draw shows only the first entry, so the reply must carry at least one item
            // id and count here.
            CItem pItem = new CItem();
            pItem.ItemId = data.ItemId[0];
            pItem.ItemCount = data.ItemNum[0];
            CEventManager.Instance.FireEvent(EEventType.Event_ActivityPrayDrawOne, pItem);

            // Every returned item id is posted to chat with a count of 1, whatever ItemNum holds.
            for (int i = 0; i < data.ItemId.Count; i++)
            {
                GameManager.gameManager.ChatManager.AddPersonMessage(
                ESystemMessageType.System_Item,
                data.ItemId[i], 1);
            }
        }
        else if (data.Action == (int)GC_ActivityPray_Ret.EActivityPrayAction.Event_AactivityPrayTenth)
        {
            // Both lists come from the shared pool. The Clear makes the item list start empty
            // whatever the pool returns. Entries are added pairwise, so the two lists stay the
            // same length.
            List<CItem> vAllItem = MyListPool<CItem>.Get();
            vAllItem.Clear();
            List<int> vIsNewList = MyListPool<int>.Get();
            for (int i = 0; i < data.ItemId.Count; i++)
            {
                CItem pItem = new CItem();
                pItem.ItemId = data.ItemId[i];
                pItem.ItemCount = data.ItemNum[i];
                vAllItem.Add(pItem);
                // Each item gets a matching 0 flag in the parallel list passed to the show panel.
                vIsNewList.Add(0);
            }

            // If the pray UI is open, the result panel is initialised with a score. Otherwise only
            // the raw item list is sent through the ten-draw event.
            if (UIManager.GetUIByUIInfo(UIInfo.ActivityPrayUI) != null)
            {
                int pGetScore = 0;
                int worldLevel = GameManager.gameManager.ServerCfg.ActivityPrayWorldLevel;
                var ListData = DataInstance<Tab_ActivityPray>.Instance.ListData;
                // The first table row for the configured activity whose world level range
                // (inclusive at both ends) holds the server world level and that has a positive
                // PrayScore sets the score. For example, PrayScore 10 with 10 items gives 100.
                // With no matching row, the score stays 0.
                for (var i = 0; i < ListData.Count; i++)
                {
                    var pData = ListData[i];
                    if (pData.TriggerId == GameManager.gameManager.ServerCfg.ActivityPrayActivityId 
                        && pData.WorldLvMin <= worldLevel && worldLevel <= pData.WorldLvMax
                        && pData.PrayScore > 0)
                    {
                        pGetScore = pData.PrayScore * vAllItem.Count;
                        break;
                    }
                }
            
                CEventManager.Instance.FireEvent(EEventType.Event_InitActivityPrayShowPanel, vAllItem, vIsNewList, pGetScore, true );
            }
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ActivityPrayDrawTen, vAllItem);
            }

            for (int i = 0; i < data.ItemId.Count; i++)
            {
                GameManager.gameManager.ChatManager.AddPersonMessage(
                ESystemMessageType.System_Item,
                data.ItemId[i], 1);
            }
        }
        else if (data.Action == (int)GC_ActivityPray_Ret.EActivityPrayAction.Event_AactivityPrayShop)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ActivityPrayShopUpdate);
        }

        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }
}
