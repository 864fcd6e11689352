/*
 * Stores the JuBaoPen data from a reply, then fires a sync or draw result event by action. Other
 * actions only store data.
 */
using System;
using Shark;
using Games.Item;

public class GC_JuBaoPen_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_JuBaoPen_Ret data = msg as GC_JuBaoPen_Ret;
        if (data == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.JuBaoPenData = data.Data;

        if (data.Action == (int)GC_JuBaoPen_Ret.EJuBaoPenActionCallBackType.Event_JBPTypeInitReturn)
        {
            // Both events carry the full message, so listeners can read fields beyond the stored
            // Data.
            CEventManager.Instance.FireEvent(EEventType.Event_JuBaoPen_SyncData, data);
        }
        else if (data.Action == (int)GC_JuBaoPen_Ret.EJuBaoPenActionCallBackType.Event_JBPTypeDrawReturn)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_JuBaoPen_DrawResult, data);
        }
    }
}
