/*
 * Reloads the JuBao pen data from the message's global and user parts, then fires the reward
 * button, red point and pen panel refresh events in that order.
 */
using Shark;

public class GC_JuBaoFuDai_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_JuBaoFuDai_Ret gC_JuBaoFuDai_Ret = msg as GC_JuBaoFuDai_Ret;
		if (gC_JuBaoFuDai_Ret != null)
		{
			GameManager.gameManager.PlayerDataPool.JubaoData.InitJuBaoPenData(gC_JuBaoFuDai_Ret.GlobalData, gC_JuBaoFuDai_Ret.UserData);
			CEventManager.Instance.FireEvent(EEventType.Event_RefreshPenRewardItemBtnState);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuBaoRedPoint);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuBaoPenPanel);
		}
	}

	public GC_JuBaoFuDai_Ret_Handler()
	{
	}
}
