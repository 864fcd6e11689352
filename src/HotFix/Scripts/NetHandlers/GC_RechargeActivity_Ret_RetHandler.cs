/*
 * Replaces the contents of NewRechareDataList with the message's data list, keeping the list
 * object, then fires the new recharge update event.
 */
using Shark;

public class GC_RechargeActivity_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RechargeActivity_Ret gC_RechargeActivity_Ret = msg as GC_RechargeActivity_Ret;
		if (gC_RechargeActivity_Ret != null)
		{
			GameManager.gameManager.PlayerDataPool.NewRechareDataList.Clear();
			GameManager.gameManager.PlayerDataPool.NewRechareDataList.AddRange(gC_RechargeActivity_Ret.DataList);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateNewRecharge);
		}
	}

	public GC_RechargeActivity_Ret_RetHandler()
	{
	}
}
