/*
 * Applies a dreamland fetter reply from the server: the carried data goes into the player's
 * ShenWangDian data store first, so every listener fired afterwards reads the updated values. Red
 * points are rechecked on every reply.
 */
using System;
using Shark;
using UnityEngine.EventSystems;
using Games.Item;
using Games.GlobeDefine;

public class GC_DreamlandFetter_RetHandler
{
    public static void Execute(object msg)
    {
        GC_DreamlandFetter_Ret data = msg as GC_DreamlandFetter_Ret;
        if (data == null)
        {
            return;
        }

        GameManager.Instance.PlayerDataPool.ShenWangDianData.UpdateDreamlandFetterData(data.Data);
        // Only replies of type 4 refresh the fetter view. Every other type updates data and red
        // points alone.
        if (data.Type == 4)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangFetterView, null);
        }

        GameManager.Instance.UpAndRedPointManager.CheckShenWangDianHunt();
        // This runs for every reply type, after the hunt check, so the detail tab red point
        // reflects both the new fetter data and that check.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangDetailTabRedPoint, false, false, false, true);
    }
}
