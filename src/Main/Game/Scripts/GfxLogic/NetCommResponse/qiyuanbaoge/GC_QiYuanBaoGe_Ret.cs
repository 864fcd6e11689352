/*
 * Shows QiYuanBaoGe rewards. The free end time is updated when one is given, the UI is opened or
 * reshown, and after it shows, the reward animation event fires. Its flag tells listeners whether
 * the UI was just opened.
 */
using Shark;
using Games.Item;

public class GC_QiYuanBaoGe_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_QiYuanBaoGe_Ret vMsg = msg as GC_QiYuanBaoGe_Ret;
        if (vMsg == null)
        {
            return;
        }
        var pData = GameManager.gameManager.PlayerDataPool;

        // Zero or negative values leave the stored free end time unchanged.
        if (vMsg.QiYuanBaoGeFreeEndTime > 0)
        {
            pData.QiYuanBaoGeFreeEndTime = vMsg.QiYuanBaoGeFreeEndTime;
        }

        if (UIManager.GetUIByUIInfo(UIInfo.QiYuanBaoGeUI) == null)
        {
            UIManager.ShowUI(UIInfo.QiYuanBaoGeUI, (b, o) =>
            {
                // True means the UI was not open before this reply.
                CEventManager.Instance.FireEvent<GC_QiYuanBaoGe_Ret, bool>(EEventType.Event_QiYuanBaoGe_PlayRewardsAnim, vMsg, true);
            });
        }
        else
        {
            // The animation flag is cleared before reshowing the open UI, so the new reward
            // animation, fired with false, can start.
            QiYuanBaoGeUILogic.m_isInAnim = false;
            UIManager.ShowUI(UIInfo.QiYuanBaoGeUI, (b, o) =>
            {
                CEventManager.Instance.FireEvent<GC_QiYuanBaoGe_Ret, bool>(EEventType.Event_QiYuanBaoGe_PlayRewardsAnim, vMsg, false);
            });
        }
    }
}
