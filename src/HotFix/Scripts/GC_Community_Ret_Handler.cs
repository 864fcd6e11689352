/*
 * Fires panel and red point refresh events for a community message, chosen by Id: 1 for the FB
 * community and 3 for SDK account binding. In both cases the events fire only when Type is 1. Any
 * other Id or Type does nothing.
 */
using Shark;
using UnityEngine;

public class GC_Community_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_Community_Ret gC_Community_Ret = msg as GC_Community_Ret;
		if (gC_Community_Ret != null)
		{
			switch (gC_Community_Ret.Id)
			{
			case 1:
				if (gC_Community_Ret.Type == 1)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateFBCommunityPanel);
					CEventManager.Instance.FireEvent(EEventType.Event_CheckFBCommunityRedPoint);
				}
				break;
			case 3:
				if (gC_Community_Ret.Type == 1)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateBindSdkAccountPanel);
					CEventManager.Instance.FireEvent(EEventType.Event_CheckBindSdkAccountRedPoint);
				}
				break;
			}
		}
	}

	public GC_Community_Ret_Handler()
	{
	}
}
