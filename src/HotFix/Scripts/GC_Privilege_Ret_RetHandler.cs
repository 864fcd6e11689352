/*
 * Stores the privilege list and daily gift from the message in PlayerDataPool by reference, then
 * fires the privilege received event and the MoYu conversion rate update.
 */
using Shark;
using UnityEngine;

public class GC_Privilege_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_Privilege_Ret gC_Privilege_Ret = msg as GC_Privilege_Ret;
		if (gC_Privilege_Ret != null)
		{
			GameManager.gameManager.PlayerDataPool.PrivilegeUnitList = gC_Privilege_Ret.PrivilegeList;
			GameManager.gameManager.PlayerDataPool.TianZunCardDailyGift = gC_Privilege_Ret.DailyGift;
			CEventManager.Instance.FireEvent(EEventType.Event_RecvPrivilegeData);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMoYuZhuanHuaLv);
		}
	}

	public GC_Privilege_Ret_RetHandler()
	{
	}
}
