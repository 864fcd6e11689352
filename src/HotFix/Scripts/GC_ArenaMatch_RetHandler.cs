/*
 * Dispatches an arena match message on OptType. SyncHp forwards the opponent's HP and LingGang
 * values as events. StartCountTime opens the countdown panel and resets the target HP. Other
 * OptType values do nothing.
 */
using Shark;

/// <summary>
/// 离线竞技匹配怪物后的回包
/// </summary>
public class GC_ArenaMatch_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ArenaMatch_Ret gC_ArenaMatch_Ret = msg as GC_ArenaMatch_Ret;
		if (gC_ArenaMatch_Ret != null)
		{
			switch ((EArenaOptType)gC_ArenaMatch_Ret.OptType)
			{
			case EArenaOptType.SyncHp:
			{
				int maxPetNum = -1;
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetHp_Other, maxPetNum, gC_ArenaMatch_Ret.CurHp, gC_ArenaMatch_Ret.HpMax);
				// Optional fields default to 0 when the message does not mark them as specified.
				// The CD flag is true only when it is both specified and set.
				long arg = 0L;
				if (gC_ArenaMatch_Ret.CurLingGangSpecified)
				{
					arg = gC_ArenaMatch_Ret.CurLingGang;
				}
				long arg2 = 0L;
				if (gC_ArenaMatch_Ret.MaxLingGangSpecified)
				{
					arg2 = gC_ArenaMatch_Ret.MaxLingGang;
				}
				bool arg3 = false;
				if (gC_ArenaMatch_Ret.IsLingGangCDSpecified && gC_ArenaMatch_Ret.IsLingGangCD)
				{
					arg3 = true;
				}
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetLingGang, arg, arg2, arg3);
				break;
			}
			case EArenaOptType.StartCountTime:
			{
				CEventManager.Instance.FireEvent(EEventType.Event_RestOfflineCompetitionCountTime);
				// The time difference is cast to int first and then divided by 1000, so a
				// difference of 5000 gives a countdown of 5.
				int nTime = (int)(gC_ArenaMatch_Ret.StartTime - ServerTimeHelper.CurServerTime) / 1000;
				UIManager.ShowUI(129, delegate(bool bSync, object[] vParam)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateTowerCountDownEnterPanel, nTime, "");
				});
				CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionResetTargetHp);
				break;
			}
			}
		}
	}

	public GC_ArenaMatch_RetHandler()
	{
	}
}
