/*
 * Shows the result of buying boss kill tire. On success, a success tip appears and the buy count
 * UI and boss info are refreshed. On failure, only a failure tip appears.
 */
using Shark;

public class GC_ShenMoJiangYuBuyKillBossTire_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_ShenMoJiangYuBuyKillBossTire_Ret data = msg as GC_ShenMoJiangYuBuyKillBossTire_Ret;
        if (data == null)
        {
            return;
        }

        // The refresh events fire only on success, so the UI is not reloaded after a failed
        // purchase.
        if (data.IsSuccess)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(26814));
            CEventManager.Instance.FireEvent(EEventType.Event_InitShenMoJiangYuBuyCountUI);
            CEventManager.Instance.FireEvent(EEventType.Event_InitBossInfo);
        }
        else
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(26807));
        }
    }
}
