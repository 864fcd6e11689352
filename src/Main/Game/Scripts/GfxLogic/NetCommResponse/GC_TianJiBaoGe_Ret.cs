/*
 * Stores TianJiBaoGe data from a successful reply, then fires one event per action type. Type 5
 * also carries the opened cell parameter and its prize.
 */
using System;
using Shark;
using Games.Item;


public class GC_TianJiBaoGe_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_TianJiBaoGe_Ret data = msg as GC_TianJiBaoGe_Ret;
        if (data == null)
        {
            return;
        }
        if (EnvUtils.IsUnity_Editor()) GameDebuger.Log(" Receive GC_TianJiBaoGe_Ret!!");
        // A nonzero result returns before the store, so the previously stored data remains.
        if (data.Result != 0)
        {
            return;
        }
        if (EnvUtils.IsUnity_Editor()) GameDebuger.Log("GC_TianJiBaoGe_Ret Action: " + data.Type);
        GameManager.gameManager.PlayerDataPool.TianJiBaoGeData = data.TianJiBaoGeData;
        // Types outside 1 to 5 replace the data without firing any event, so no view refreshes.
        if (data.Type == 1)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TianJiBaoHe_Sync);
        }
        else if (data.Type == 2)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TianJiBaoHe_Refresh);
        }
        else if (data.Type == 3)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TianJiBaoHe_Confirm);
        }
        else if (data.Type == 4)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TianJiBaoHe_Reset);
        }
        else if (data.Type == 5)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TianJiBaoHe_OpenCell, data.Param, data.WinPrize);
        }
    }
}
