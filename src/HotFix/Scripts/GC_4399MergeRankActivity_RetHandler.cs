/*
 * Stores a GC_MergeRankActivity_Ret in the merge consume rank data, then fires the rank update and
 * the global red point check. The data is updated first, so listeners read the new values.
 */
using Shark;

public class GC_MergeRankActivity_RetHandler
{
	public static void Execute(object msg)
	{
		GC_MergeRankActivity_Ret gC_MergeRankActivity_Ret = msg as GC_MergeRankActivity_Ret;
		if (gC_MergeRankActivity_Ret != null)
		{
			GameManager.gameManager.PlayerDataPool.MergeConsumeRankData.UpdateMergeConsumeRankData(gC_MergeRankActivity_Ret);
			CEventManager.Instance.FireEvent(EEventType.Event_MergeConsumeRankUpdate);
			CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
		}
	}

	public GC_MergeRankActivity_RetHandler()
	{
	}
}
