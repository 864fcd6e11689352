/*
 * Replaces HuiJiData with the badge list from the message, reusing the same list object, then
 * fires the panel and red point refresh events.
 */
using Shark;

public class GC_GoldenBadge_Ret_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_GoldenBadge_Ret gC_GoldenBadge_Ret = msg as GC_GoldenBadge_Ret;
		if (gC_GoldenBadge_Ret != null)
		{
			GameManager.gameManager.PlayerDataPool.HuiJiData.Clear();
			GameManager.gameManager.PlayerDataPool.HuiJiData.AddRange(gC_GoldenBadge_Ret.DataList);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateHuiJiPanel);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateHuiJiRedPoint);
		}
	}

	public GC_GoldenBadge_Ret_Ret_RetHandler()
	{
	}
}
