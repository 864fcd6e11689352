/*
 * Request and reply pairs for the WanGu mission and prop data kept in AcWGQiBaoDataList. The CG
 * classes build and send requests, and the GC handlers sync the reply into the data list before
 * firing refresh events. A full update loads the mission list and the level award data, a new
 * mission becomes CanGet with its progress, and a claimed reward becomes AwDone. Prop replies
 * update experience and level, open the senior tier, or mark a level reward.
 */
using Shark;
using UnityEngine;

public class CG_UpdateWanGuDataHandler
{
    public static void Execute()
    {
        CG_UpdateWanGuData mCMsg = new CG_UpdateWanGuData();
        if (mCMsg == null) { return; }
        NetworkSystem.Instance.SendMessage(mCMsg);
    }
}

public class GC_UpdateWanGuDataHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateWanGuData mMsg = msg as GC_UpdateWanGuData;
        if (mMsg == null) { return; }
        GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SyncAcQBMissionDataList(mMsg.vMissionData);
        GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SyncAcQBLevelAwData(mMsg.vPropData);

        // The data is always synced, but the refresh events fire only while UI 590 exists.
        if (UIManager.GetUIByUIInfo(590) != null)
        {
            // Passes -1 instead of a mission id, unlike the per-mission events below.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionAwList, -1);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionRed);
        }      
    }
}

public class GC_WanGuMissionAddNewHandler
{
    public static void Execute(object msg)
    {
        GC_WanGuMissionAddNew mMsg = msg as GC_WanGuMissionAddNew;
        if (mMsg == null) { return; }
        // A new mission is stored as CanGet with the progress sent by the server.
        GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SyncAcQBMissionDataItem(mMsg.nMissionRewardId, EAcWGQiBaoAwType.CanGet, mMsg.nProgress);        
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionAwList, mMsg.nMissionRewardId);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionRed); 
    }
}

public class CG_WanGuMissionDataRewardHandler
{
    public static void Execute(int nMissionId)
    {
        CG_WanGuMissionDataReward xMsg = new CG_WanGuMissionDataReward();
        if (xMsg == null) { return; }
        xMsg.nMissionRewardId = nMissionId;
        NetworkSystem.Instance.SendMessage(xMsg);
    }
}

public class GC_WanGuMissionDataRewardHandler
{
    public static void Execute(object msg)
    {
        GC_WanGuMissionDataReward mMsg = msg as GC_WanGuMissionDataReward;
        if (mMsg == null) { return; }
        // Only nRetType 1 marks the mission AwDone, passing -1 as progress. Any other value
        // changes nothing and fires no event.
        if (mMsg.nRetType == 1)
        {
            GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SyncAcQBMissionDataItem(mMsg.nMissionRewardId, EAcWGQiBaoAwType.AwDone, -1);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionAwList, mMsg.nMissionRewardId);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionRed);       
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropExpRed);
        }

    }
}

public class CG_UpdateWanGuPropExpHandler
{
    public static void Execute(bool isQuick)
    {
        CG_UpdateWanGuPropExp mCMsg = new CG_UpdateWanGuPropExp();
        if (mCMsg == null) { return; }
        mCMsg.IsQuick = isQuick;
        NetworkSystem.Instance.SendMessage(mCMsg);
    }
}

public class GC_UpdateWanGuPropExpHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateWanGuPropExp mMsg = msg as GC_UpdateWanGuPropExp;
        if (mMsg == null) { return; }
        GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SyncQBExpAndLv(mMsg);

        // The state is synced first; then the critical count, quick flag and money cost from the
        // reply are forwarded to the UI.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropExp, mMsg.CriticalCount, mMsg.IsQuick, mMsg.MoneyCost);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropExpRed);        
    }
}

public class CG_UpdateWanGuPropRewardHandler
{
    /// <summary>
    /// When the caller gives only a type, the level reward id is sent as -1.
    /// </summary>
    public static void Execute(int nType, int nLevelRewardId = -1)
    {
        CG_UpdateWanGuPropReward mCMsg = new CG_UpdateWanGuPropReward();
        if (mCMsg == null) { return; }
        mCMsg.nType = nType;
        mCMsg.nLevelRewardId = nLevelRewardId;
        NetworkSystem.Instance.SendMessage(mCMsg);
    }
}

public class GC_UpdateWanGuPropRewardHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateWanGuPropReward mMsg = msg as GC_UpdateWanGuPropReward;
        if (mMsg == null) { return; }
        
        // nType 1 marks the senior tier opened and shows a tip, and nType 2 syncs one level reward
        // by id. The two events after this block fire for any nType.
        if (mMsg.nType == 1) 
        {
            GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsSeniorOpened = true;
            MessageTipManager.ShowTips(173016);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionRed);

        }
        else if (mMsg.nType == 2) {
            GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SyncAcQBLevelAwDataItem(mMsg.nLevelRewardId);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropReward,mMsg.nType);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropRewardRed);
    }
}
