/*
 * Handles a voucher use reply. When UsesType is 2, it completes the purchase on the client side:
 * it closes the payment UIs, refreshes the first-buy and red point state, reports the recharge and
 * pay time to analytics, asks for fresh lottery data if that UI is open, and then returns. Any
 * other UsesType is passed to PayTip.SdkBuy.
 */
using System;
using Framework.DataStatistics;
using LitJson;
using Shark;
using UnityEngine;

public class GC_UseVoucher_RetHandler
{
	public static void Execute(object msg)
	{
		GC_UseVoucher gC_UseVoucher = msg as GC_UseVoucher;
		if (gC_UseVoucher != null)
		{
			if (gC_UseVoucher.UsesType == 2)
			{
				if (UIManager.GetUIByUIInfo(UIInfo.TraditionalPayTip) != null)
				{
					UIManager.CloseUI(UIInfo.TraditionalPayTip);
				}
				if (UIManager.GetUIByUIInfo(309) != null)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_YuanBanInestReq);
				}
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateRechargeFirstBuyFlag, gC_UseVoucher.RmbId);
				// Recharge tracking needs both a table row for RmbId and product info for that
				// row. If either lookup returns null, tracking is skipped, but the rest of the
				// steps continue.
				Tab_RMB dataById = Tab_RMB.Instance.GetDataById(gC_UseVoucher.RmbId);
				if (dataById != null)
				{
					ProductInfoData productInfoDataByRMBTab = Utils.GetProductInfoDataByRMBTab(dataById);
					if (productInfoDataByRMBTab != null)
					{
                        Debug.Log($"### GC_UseVoucher =============0");
                        Debug.Log($"### GC_UseVoucher =============1");
                        SdkEvent.DotFirebaseTrackRechage(productInfoDataByRMBTab.realPrice,
                            productInfoDataByRMBTab.currencyCode);
                        Debug.Log($"### GC_UseVoucher =============2");
                    }
                }
                JsonData jsonData = new JsonData();
				// Subtracts the Unix epoch, converted to local time, from local now.
				// Convert.ToInt64 rounds the result to the nearest whole second.
				long n = Convert.ToInt64((DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds);
				jsonData["last_pay_time"] = n;
                Debug.Log($"### GC_UseVoucher =============3_1");
                SdkEvent.DotShuShuUserSet(jsonData.ToJson());
                Debug.Log($"### GC_UseVoucher =============3_2");
                if (UIManager.GetUIByUIInfo(852) != null)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_NewFirstRedPoint);
				}
				if (UIManager.GetUIByUIInfo(831) != null)
				{
					CG_JuBaoFuDaiLottery_Ask cG_JuBaoFuDaiLottery_Ask = new CG_JuBaoFuDaiLottery_Ask();
					cG_JuBaoFuDaiLottery_Ask.Action = 0;
					NetWorkHelper.Instance.SendMessage(cG_JuBaoFuDaiLottery_Ask);
				}
				if (UIManager.GetUIByUIInfo(821) != null)
				{
					UIManager.CloseUI(821);
				}
				if (UIManager.GetUIByUIInfo(820) != null)
				{
					UIManager.CloseUI(820);
				}
                Debug.Log($"### GC_UseVoucher =============4_1");
                SdkEvent.SetShuShuUserSet_PlayerData();
                Debug.Log($"### GC_UseVoucher =============4_2");
                // Returning here keeps UsesType 2 out of PayTip.SdkBuy.
                return;
			}
			PayTip.SdkBuy(gC_UseVoucher);
		}
	}
}
