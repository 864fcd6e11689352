/*
 * Handles a FuDai lottery message. It reloads the FuDai data and records, shows the prize when
 * Action is 2, replaces the stored record list, and fires refresh events for the rewards, the
 * warehouse, the panels and the red points.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class GC_JuBaoFuDaiLottery_Ret_Handler
{
    public static void Execute(object msg)
    {
        var gC_JuBaoFuDaiLottery_Ret = msg as GC_JuBaoFuDaiLottery_Ret;
        if (gC_JuBaoFuDaiLottery_Ret != null)
        {
            // The prize list holds only the single PrizeItem. It is captured by the ShowUI
            // callback below.
            var list = new List<int>();
            list.Add(gC_JuBaoFuDaiLottery_Ret.PrizeItem);
            GameManager.gameManager.PlayerDataPool.JubaoData.InitFuDaiData(gC_JuBaoFuDaiLottery_Ret.Data, gC_JuBaoFuDaiLottery_Ret.Records);
            CEventManager.Instance.FireEvent(EEventType.Event_RefreshFuDaiRewardItemBtnState);
            if (gC_JuBaoFuDaiLottery_Ret.Action == 2)
            {
                GameManager.gameManager.PlayerDataPool.JubaoData.FuDiaPeize = gC_JuBaoFuDaiLottery_Ret.PrizeItem;

                // If UI 840 is already open, the prize is sent at once. Otherwise it is sent when
                // ShowUI invokes its callback.
                GameObject openUi = UIManager.GetUIByUIInfo(840);
                if (openUi != null)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_InitFuDaiShowPanel, list);
                }
                else
                {
                    UIManager.ShowUI(840,(bSuccess,param) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitFuDaiShowPanel, list);
                    });
                }
            }
            // Clear empties the old list object, and anyone still holding that object will see it
            // emptied, before the field is pointed at the message's Records.
            GameManager.gameManager.PlayerDataPool.JubaoData.FuDaiRecordsList.Clear();
            GameManager.gameManager.PlayerDataPool.JubaoData.FuDaiRecordsList = gC_JuBaoFuDaiLottery_Ret.Records;
            if (gC_JuBaoFuDaiLottery_Ret.Action == 3)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateJFuDaiReward);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateJWarehouseList);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuBaoRedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateFuDaiPanel);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        }
    }
}
