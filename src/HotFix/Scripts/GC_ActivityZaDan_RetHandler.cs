/*
 * Stores the egg activity message via SetActivityZaDanDataByMessage, then chooses which refresh
 * events to fire from its Action value, and always ends with the activity and global red point
 * checks. The data is stored before any event fires, so listeners read the new state.
 */
using Shark;

public class GC_ActivityZaDan_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ActivityZaDan_Ret gC_ActivityZaDan_Ret = msg as GC_ActivityZaDan_Ret;
		if (gC_ActivityZaDan_Ret != null)
		{
			GameManager.gameManager.PlayerDataPool.ActivityZaDanData.SetActivityZaDanDataByMessage(gC_ActivityZaDan_Ret);
			if (gC_ActivityZaDan_Ret.Action == 0)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanRecordUpdate);
			}
			else if (gC_ActivityZaDan_Ret.Action == 3)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanFreeUpdate);
			}
			else if (gC_ActivityZaDan_Ret.Action == 4)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanAwardUpdate);
			}
			else
			{
				CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanList);
				CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanAwardUpdate);
				CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanFreeUpdate);
				CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanRecordUpdate);
			}
			CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanRedPointUpdate);
			CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
		}
	}

	public GC_ActivityZaDan_RetHandler()
	{
	}
}
