/*
 * Replaces the reward index list and the global reward record list with the message contents,
 * keeping both list objects, then fires the button and red point updates. Both lists are refreshed
 * before the events, so listeners read matching data.
 */
using Shark;

public class GC_GetBaiWanHaoLiReward_RetHandler
{
	public static void Execute(object msg)
	{
		GC_GetBaiWanHaoLiReward_Ret gC_GetBaiWanHaoLiReward_Ret = msg as GC_GetBaiWanHaoLiReward_Ret;
		if (gC_GetBaiWanHaoLiReward_Ret != null)
		{
			GameManager.gameManager.PlayerDataPool.BaiWanHaoLiRewardList.Clear();
			GameManager.gameManager.PlayerDataPool.BaiWanHaoLiRewardList.AddRange(gC_GetBaiWanHaoLiReward_Ret.RewardIndexList);
			GameManager.gameManager.PlayerDataPool.BaiWanHaoLiRecordList.Clear();
			GameManager.gameManager.PlayerDataPool.BaiWanHaoLiRecordList.AddRange(gC_GetBaiWanHaoLiReward_Ret.GlobalRewardRecord);
			CEventManager.Instance.FireEvent(EEventType.Event_BaiWanHaoLiBtnUpdate);
			CEventManager.Instance.FireEvent(EEventType.Event_BaiWanHaoLiRedPointUpdate);
		}
	}

	public GC_GetBaiWanHaoLiReward_RetHandler()
	{
	}
}
