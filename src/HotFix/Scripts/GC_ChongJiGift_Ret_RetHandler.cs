/*
 * On a GC_ChongJiGift_Ret, fires the two button refresh events. None of the message's fields are
 * read.
 */
using Shark;

public class GC_ChongJiGift_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		if (msg is GC_ChongJiGift_Ret)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_ChongJiGiftBtnUpdate);
			CEventManager.Instance.FireEvent(EEventType.Event_BiChongBtnUpdate);
		}
	}

	public GC_ChongJiGift_Ret_RetHandler()
	{
	}
}
