/*
 * Upserts the awake data from the message into RongYaoAwakeData by BaseID, replacing the first
 * match or appending when there is none, then fires the level up event with that BaseID. The event
 * fires in both cases, so a first entry is reported the same way as a level up.
 */
using Shark;
using UnityEngine;

public class GC_RongYaoStarUpdate_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RongYaoStarUpdate_Ret gC_RongYaoStarUpdate_Ret = msg as GC_RongYaoStarUpdate_Ret;
		if (gC_RongYaoStarUpdate_Ret != null)
		{
			bool flag = false;
			for (int i = 0; i < GameManager.gameManager.PlayerDataPool.RongYaoAwakeData.Count; i++)
			{
				if (GameManager.gameManager.PlayerDataPool.RongYaoAwakeData[i].BaseID == gC_RongYaoStarUpdate_Ret.Data.BaseID)
				{
					flag = true;
					GameManager.gameManager.PlayerDataPool.RongYaoAwakeData[i] = gC_RongYaoStarUpdate_Ret.Data;
					break;
				}
			}
			if (!flag)
			{
				GameManager.gameManager.PlayerDataPool.RongYaoAwakeData.Add(gC_RongYaoStarUpdate_Ret.Data);
			}
			CEventManager.Instance.FireEvent(EEventType.Event_RongYaoAwakeLevelUp, gC_RongYaoStarUpdate_Ret.Data.BaseID);
		}
	}

	public GC_RongYaoStarUpdate_Ret_RetHandler()
	{
	}
}
