/*
 * Stores the VIP reward data on every message, then picks an event by Action. Action 0 announces
 * fresh data, 1 reports a stage reward with CurrentStage, and 2 reports a task reward with Param
 * as the task index. Any other Action only stores the data.
 */
using Shark;
using UnityEngine;

public class GC_VipHaoli_RetHandler
{
	public static void Execute(object msg)
	{
		GC_VipHaoli_Ret gC_VipHaoli_Ret = msg as GC_VipHaoli_Ret;
		if (gC_VipHaoli_Ret != null)
		{
			GameManager.gameManager.PlayerDataPool.VipHaoliData = gC_VipHaoli_Ret.Data;
			if (gC_VipHaoli_Ret.Action == 0)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_RecvVipHaoliData);
			}
			else if (gC_VipHaoli_Ret.Action == 1)
			{
				LogModule.DebugLog("GC_VipHaoli_RetHandler Action = 1 CurrentStage = " + gC_VipHaoli_Ret.Data.CurrentStage);
				CEventManager.Instance.FireEvent(EEventType.Event_TakeVipHaoliStageRewards, gC_VipHaoli_Ret.Data.CurrentStage);
			}
			else if (gC_VipHaoli_Ret.Action == 2)
			{
				LogModule.DebugLog("GC_VipHaoli_RetHandler Action = 2 TaskIndex = " + gC_VipHaoli_Ret.Param);
				CEventManager.Instance.FireEvent(EEventType.Event_TakeVipHaoliTaskRewards, gC_VipHaoli_Ret.Param);
			}
		}
	}

	public GC_VipHaoli_RetHandler()
	{
	}
}
