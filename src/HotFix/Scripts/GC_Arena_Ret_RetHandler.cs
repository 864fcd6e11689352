/*
 * Applies an arena message to the offline competition fields in PlayerDataPool according to its
 * Action, then fires the event for that action. The user rank is written before the switch, so it
 * changes for every action, including values that are not listed.
 */
using Shark;
using UnityEngine;

public class GC_Arena_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_Arena_Ret gC_Arena_Ret = msg as GC_Arena_Ret;
		if (gC_Arena_Ret != null)
		{
			GameManager.gameManager.PlayerDataPool.OfflineCompetionCurRank = gC_Arena_Ret.UserRank;
			switch ((EArenaAction)gC_Arena_Ret.Action)
			{
				case EArenaAction.Sync:
					GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData = gC_Arena_Ret.UserData;
					// Sync replaces the rank and record lists only when the message carries
					// entries, so an empty list keeps the previously stored one.
					if (gC_Arena_Ret.RankList.Count > 0)
					{
						GameManager.gameManager.PlayerDataPool.OfflineCompetionRankList = gC_Arena_Ret.RankList;
					}
					if (gC_Arena_Ret.RecordList.Count > 0)
					{
						GameManager.gameManager.PlayerDataPool.OfflineCompetionRecordList = gC_Arena_Ret.RecordList;
					}
					CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionSyncData);
					break;
				case EArenaAction.Opponents:
					// Opponents and Titles replace the rank list even when the message's list is
					// empty.
					GameManager.gameManager.PlayerDataPool.OfflineCompetionRankList = gC_Arena_Ret.RankList;
					CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionTopThreeData);
					break;
				case EArenaAction.Ticket:
					GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData = gC_Arena_Ret.UserData;
					CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionBuyTicketRet);
					UIManager.CloseUI(847);
					break;
				case EArenaAction.Challenge:
					// Challenge updates the user data without firing any event.
					GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData = gC_Arena_Ret.UserData;
					break;
				case EArenaAction.Reward:
					GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData = gC_Arena_Ret.UserData;
					CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionUpdatePanelAfterGetReward);
					break;
				case EArenaAction.Titles:
					GameManager.gameManager.PlayerDataPool.OfflineCompetionRankList = gC_Arena_Ret.RankList;
					CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionTopThreeData);
					break;
			}
		}
	}

	public GC_Arena_Ret_RetHandler()
	{
	}
}
