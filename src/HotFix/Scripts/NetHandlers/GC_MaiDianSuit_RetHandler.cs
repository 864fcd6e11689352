/*
 * Routes a selling point suit message first by its MaiDian kind and then by its Action. For the
 * GuiZeLingYu and BloodLongHun kinds, the stored data is reinitialised from ActiveSuit and Suits
 * on every action. The action then decides which panel events fire and which suit effect the main
 * player shows. For StarSoul, the action itself decides whether the data is initialised, updated
 * or has its active list replaced, and every StarSoul message is then forwarded whole as an event.
 * Unknown kinds are ignored.
 */
using System;
using Shark;
using UnityEngine;

/// <summary>
/// 通知卖点属性更新消息
/// </summary>
public class GC_MaiDianSuit_RetHandler
{
    public static void Execute(object msg)
    {
        var netMsg = msg as GC_MaiDianSuit_Ret;
        if (netMsg == null)
        {
            return;
        }
        // Cases are matched against the integer values of EMaiDian, so a MaiDian value outside the
        // three listed kinds falls through with no effect.
        switch (netMsg.MaiDian)
        {
            case (int)EMaiDian.MaiDian_GuiZeLingYu:
                {
                    var data = GameManager.gameManager.PlayerDataPool.GuiZeLingYuData;
                    // Init and SetActiveId run for every action, including Init and any unlisted
                    // action. The switch then reads CurSuitId and OldSuitId from this same data
                    // object.
                    data.Init(netMsg.Data.ActiveSuit, netMsg.Data.Suits);
                    data.SetActiveId();
                    switch (netMsg.Action)
                    {
                        // Init only refreshes the data above and fires no event.
                        case (int)EMaiDianAction.Action_Init:
                            {

                            }
                            break;
                        case (int)EMaiDianAction.Action_Update:
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGZLYPanel);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGZLYActivate);
                            }
                            break;
                        // Active fires the same two refreshes as Update, plus the effect event.
                        case (int)EMaiDianAction.Action_Active:
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGZLYPanel);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGZLYActivate);
                                CEventManager.Instance.FireEvent(EEventType.Event_GZLYPlayEffect);
                            }
                            break;
                        case (int)EMaiDianAction.Action_UpdateActive:
                        case (int)EMaiDianAction.Action_Start:
                            {
                                // The old suit's effect is hidden in both branches. The current
                                // suit's effect is shown only when CurSuitId is positive, so a
                                // CurSuitId of 0 leaves no effect shown.
                                if (data.CurSuitId > 0)
                                {
                                    Singleton<ObjManager>.Instance.MainPlayer.HideGZLYEffect(data.OldSuitId);
                                    Singleton<ObjManager>.Instance.MainPlayer.ShowGZLYEffect(data.CurSuitId);
                                }
                                else
                                {
                                    Singleton<ObjManager>.Instance.MainPlayer.HideGZLYEffect(data.OldSuitId);
                                }
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGZLYActivate);
                            }
                            break;
                    }
                }
                break;
            case (int)EMaiDian.MaiDian_StarSoul:
                {
                    // Unlike the other kinds, StarSoul data is not reinitialised up front; the
                    // action chooses which data call runs.
                    switch (netMsg.Action)
                    {
                        case (int)EMaiDianAction.Action_Init:
                            {
                                GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.Init(netMsg.Data.ActiveSuit, netMsg.Data.Suits);
                            }
                            break;
                        case (int)EMaiDianAction.Action_Update:
                        case (int)EMaiDianAction.Action_Active:
                            {
                                // Update and Active share one path that passes only the Suits list
                                // to UpdateData.
                                GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.UpdateData(netMsg.Data.Suits);
                            }
                            break;
                        case (int)EMaiDianAction.Action_UpdateActive:
                        case (int)EMaiDianAction.Action_Start:
                            {
                                // The active list is replaced by reference before the flying
                                // check, whatever the flying state.
                                GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.ActiveList = netMsg.Data.ActiveSuit;
                                // Only while the main player is flying, each slot of
                                // ShowMaiDianStarSoulId that holds a positive id has its star soul
                                // object deactivated and its name board hidden.
                                if (Singleton<ObjManager>.GetInstance().MainPlayer.IsFlying)
                                {
                                    for (int i = 0; i < Singleton<ObjManager>.GetInstance().MainPlayer.ShowMaiDianStarSoulId.Count; i++)
                                    {
                                        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowMaiDianStarSoulId[i] <= 0) continue;
                                        // Slot 0 maps to the first star soul object and slot 1 to
                                        // the second. Any later slot is skipped.
                                        switch (i)
                                        {
                                            case 0:
                                                Singleton<ObjManager>.GetInstance().MainPlayer.SetMaiDianStarSoulActiveFalse();
                                                Singleton<ObjManager>.GetInstance().MainPlayer.MaiDianStarSoulObj.HideNameBoard();
                                                break;
                                            case 1:
                                                Singleton<ObjManager>.GetInstance().MainPlayer.SetMaiDianStarSoul2ActiveFalse();
                                                Singleton<ObjManager>.GetInstance().MainPlayer.MaiDianStarSoulObj2.HideNameBoard();
                                                break;
                                        }
                                        
                                    }
                                }
                            }
                            break;
                    }
                    // Fired after the action switch for every StarSoul action, including unlisted
                    // ones, and carries the whole message.
                    CEventManager.Instance.FireEvent(EEventType.Event_MaiDianStarSoulMessageRet, netMsg);
                }
                break;
            case (int)EMaiDian.MaiDian_BloodLongHun:
                {
                    var data = GameManager.gameManager.PlayerDataPool.LongHunData;
                    // BloodLongHun follows the GuiZeLingYu flow on LongHunData, with its own panel
                    // events, and reinitialises the data for every action.
                    data.Init(netMsg.Data.ActiveSuit, netMsg.Data.Suits);
                    data.SetActiveId();
                    switch (netMsg.Action)
                    {
                        case (int)EMaiDianAction.Action_Init:
                            {

                            }
                            break;
                        case (int)EMaiDianAction.Action_Update:
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateLongHunPanel);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateLongHunActivate);
                            }
                            break;
                        case (int)EMaiDianAction.Action_Active:
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateLongHunPanel);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateLongHunActivate);
                                CEventManager.Instance.FireEvent(EEventType.Event_LongHunPlayEffect);
                            }
                            break;
                        case (int)EMaiDianAction.Action_UpdateActive:
                        case (int)EMaiDianAction.Action_Start:
                            {
                                // The effect calls here are the same HideGZLYEffect and
                                // ShowGZLYEffect used for GuiZeLingYu, driven by LongHunData's
                                // suit ids. A CurSuitId of 0 only hides the old effect.
                                if (data.CurSuitId > 0)
                                {
                                    Singleton<ObjManager>.Instance.MainPlayer.HideGZLYEffect(data.OldSuitId);
                                    Singleton<ObjManager>.Instance.MainPlayer.ShowGZLYEffect(data.CurSuitId);
                                }
                                else
                                {
                                    Singleton<ObjManager>.Instance.MainPlayer.HideGZLYEffect(data.OldSuitId);
                                }
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateLongHunActivate);
                            }
                            break;
                    }
                }
                break;
        }
    }

    public GC_MaiDianSuit_RetHandler() { }
}
