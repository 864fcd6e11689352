/*
 * Fires the continuous purchase update with the message Id divided by 100 in integer math, so Id
 * 1203 sends 12.
 */
using Shark;

public class GC_ContinueBuy_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_ContinueBuy_Ret gC_ContinueBuy_Ret = msg as GC_ContinueBuy_Ret;
		if (gC_ContinueBuy_Ret != null)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_ConPurchaseStateUpdate, gC_ContinueBuy_Ret.Id / 100);
		}
	}

	public GC_ContinueBuy_Ret_Handler()
	{
	}
}
