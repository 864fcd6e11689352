/*
 * Upserts the suit in the message into CollectSuitData.Suits by BaseID, replacing the first
 * matching entry or appending the suit when none matches, then fires the suit activation event.
 */
using Shark;
using UnityEngine;

public class GC_ActiveSuit_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ActiveSuit_Ret gC_ActiveSuit_Ret = msg as GC_ActiveSuit_Ret;
		if (gC_ActiveSuit_Ret != null)
		{
			bool flag = false;
			for (int i = 0; i < GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits.Count; i++)
			{
				if (GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits[i].BaseID == gC_ActiveSuit_Ret.Data.BaseID)
				{
					GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits[i] = gC_ActiveSuit_Ret.Data;
					flag = true;
					break;
				}
			}
			// Reached only when no entry shares the BaseID, so a first activation adds the suit
			// rather than being dropped.
			if (!flag)
			{
				GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits.Add(gC_ActiveSuit_Ret.Data);
			}
			CEventManager.Instance.FireEvent(EEventType.Event_CollectSuitJiHuo);
		}
	}

	public GC_ActiveSuit_Ret_RetHandler()
	{
	}
}
