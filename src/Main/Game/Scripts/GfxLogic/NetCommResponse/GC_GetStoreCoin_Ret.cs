/*
 * Reacts to a store coin reply in two ways. Type 9999 only sends recharge tracking to the SDKs for
 * the product's real price and currency, then returns. Every other reply refreshes open purchase
 * panels, marks the first recharge time if unset, and sends a recharge dot with the amount,
 * currency, level and table price. It then records first or last pay time and fires gift and
 * recharge flag updates.
 */
using System;
using System.Collections.Generic;
using Shark;
using Games.Item;


public class GC_GetStoreCoin_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_GetStoreCoin_Ret data = msg as GC_GetStoreCoin_Ret;
        if (data == null)
        {
            return;
        }
        // This early path skips all UI refresh and player data changes below.
        if(9999 == data.Type)
        {
            DotUtil.Inst.SDKDot(99991);
            UnityEngine.Debug.Log(string.Format("GC_GetStoreCoin_Ret  {0}", data.Type));
            // The product id is looked up in the RMB table. If the row or its product info is
            // missing, only the first dot is sent.
            var vTabRmbItem = DataInstance<Tab_RMB>.Instance.GetDataById((int)data.Product);
            if(vTabRmbItem != null)
            { 
                var vPInfo = Utils.GetProductInfoDataByRMBTab(vTabRmbItem);
                if (vPInfo != null)
                {
                    DotUtil.Inst.SDKDot(99992);
                    SdkEvent.DotAdjustTrackRechage("ADJUST_EVENT_TOKEN", vPInfo.realPrice, vPInfo.currencyCode);
                    SdkEvent.DotFirebaseTrackRechage(vPInfo.realPrice, vPInfo.currencyCode);
                }
            }
            return;
        }
        // Panel ids are walked from 2003 to 2011 inclusive, and the update event fires once for
        // each open panel. With two panels open, listeners get it twice.
        for (int i  = (int)UIInfo.ConPurchaseItemPanel2003;  i <= (int)UIInfo.ConPurchaseItemPanel2011 ;  i++)
        {
            if (UIManager.GetUIByUIInfo(i) != null)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ConPurchaseUIUpdate);
            }
        }
        if (UIManager.GetUIByUIInfo((int)UIInfo.ActivityConPurchasePanel) != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ConPurchaseUIUpdate);
        }

        // A value of zero or less means no first recharge yet. The server time is scaled by 10000
        // and stored, so this branch and its red point event run only once.
        if (GameManager.gameManager.PlayerDataPool.FirstRechargeTime  <= 0)
        {
            GameManager.gameManager.PlayerDataPool.FirstRechargeTime = (long)(ServerTimeHelper.CurServerTime * 10000L);
            CEventManager.Instance.FireEvent(EEventType.Event_NewFirstRedPoint);
        }



        if (UIManager.GetUIByUIInfo((int)UIInfo.WingMainUI) != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_WingConPurUpdate);
        }

        if (UIManager.GetUIByUIInfo((int)UIInfo.LingGangMainUI) != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_LingGangConPurUpdate);
        }

        if (UIManager.GetUIByUIInfo((int)UIInfo.ShenBingMainUI) != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShenBingConPurUpdate);
            CEventManager.Instance.FireEvent(EEventType.Event_ArtifactSwitchLevelUpPanel);
        }

        if (UIManager.GetUIByUIInfo((int)UIInfo.JingPinTeHuiMaiZengSongUI) != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_JingPinTeHuiConPurUpdate);
        }

        if (UIManager.GetUIByUIInfo((int)UIInfo.XianShiTeMaiMaiZengSongUI) != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_XianShiTeMaiConPurUpdate);
        }

        if (UIManager.GetUIByUIInfo((int)UIInfo.GanEnHuiKuiMaiZengSongUI) != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_GanEnHuiKuiMaiConPurUpdate);
        }

        LitJson.JsonData jsonData1 = ChanConnector.GetJsonData();
        jsonData1["event_type"] = "EventGetStoreCoin";
        jsonData1["Type"] = data.Type + "";
        jsonData1["Amount"] = data.Amount + "";
        jsonData1["Currency"] = data.Currency;
        jsonData1["Level"] = GameManager.gameManager.PlayerDataPool.AttrData.Level + "";
        string valueToSum = "";
        // The product is matched by ID. A TWD currency picks the table Price and any other
        // currency picks PriceUS. If no row matches, valueToSum is sent as an empty string.
        List<Tab_RMB> rmbList = DataInstance<Tab_RMB>.Instance.ListData;
        for (int i = 0; i < rmbList.Count; i++)
        {
            if(rmbList[i].ID == data.Product)
            {
                valueToSum = (data.Currency == "TWD" ? rmbList[i].Price : rmbList[i].PriceUS).ToString();
                break;
            }
        }
        jsonData1["valueToSum"] = valueToSum;
        SdkEvent.Dot(jsonData1);

        // 首次充值数数打点
        if (PlayerPreferenceData.FirstRecharge == 0)
        {
            // The preference flag is set before sending, so first_pay_time is reported with
            // set-once only on the first recharge. Later recharges update last_pay_time.
            PlayerPreferenceData.FirstRecharge = 1;
            LitJson.JsonData jsonData = new LitJson.JsonData();
            // Subtracting the epoch converted to local time from local now yields Unix seconds.
            long timestamps = Convert.ToInt64((DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds);
            jsonData["first_pay_time"] = timestamps;
            SdkEvent.DotShuShuUserSetOnce(jsonData.ToJson());
        }
        else
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            long timestamps = Convert.ToInt64((DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds);
            jsonData["last_pay_time"] = timestamps;
            SdkEvent.DotShuShuUserSet(jsonData.ToJson());
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRechargeFirstBuyFlag, data.Product);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRMBGift);
        DotUtil.Inst.TishenDot(11101);

        // 发送角色数数打点
        SdkEvent.SetShuShuUserSet_PlayerData();
    }
}
