/*
 * Handles the red packet flow. The login message syncs the whole packet list, and the CG classes
 * build and send add or claim requests carrying an index. The matching GC replies update
 * AcRedBagData only when Status is 1, then fire UI events for buttons, effects, tips and the next
 * start time.
 */
using Shark;
using UnityEngine;

public class GC_TianCiHongFuLoginHandler
{
    public static void Execute(object msg)
    {        
        GC_TianCiHongFuLogin mMsg = msg as GC_TianCiHongFuLogin;
        if (mMsg == null) { return; }
        // A login message without a data list leaves the existing red bag data and UI as they are.
        if (mMsg.TianCiHongFuDataList == null) { return; }

        GameManager.gameManager.PlayerDataPool.AcRedBagData.SyncAcRedBagDataList(mMsg.TianCiHongFuDataList);    
        CEventManager.Instance.FireEvent(EEventType.Event_ShowAcRedBagBtnList,false);
        CEventManager.Instance.FireEvent(EEventType.Event_SetAcRedBagNextStartTime);

    }
}

public class CG_AddRedPackageHandler
{
    public static void Execute(int mRedIndex)
    {
        CG_AddRedPackage mData = new CG_AddRedPackage();
        if (mData == null) { return; }
        // The add request carries the index as RedPackageTimeIndex, while the claim request below
        // fills RedPackageIndex.
        mData.RedPackageTimeIndex = mRedIndex;
        NetworkSystem.Instance.SendMessage(mData);       
    }
}

public class GC_AddRedPackageHandler
{
    public static void Execute(object msg)
    {
        GC_AddRedPackage mMsg = msg as GC_AddRedPackage;
        if (mMsg == null) { return; }
        // Any Status other than 1 is ignored with no event.
        if (mMsg.Status == 1)
        {
            GameManager.gameManager.PlayerDataPool.AcRedBagData.SyncAddAcRedBagDataItem(mMsg.TianCiHongFuData);

            // The effect event is skipped while Utils.IsInOtherWorld is true, but the next start
            // time is still updated.
            if (!Utils.IsInOtherWorld())
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowAcRedBagEffect);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_SetAcRedBagNextStartTime);

        }
    }
}

public class CG_GetRedPackageHandler
{
    public static void Execute(int mRedIndex)
    {
        CG_GetRedPackage mData = new CG_GetRedPackage();
        if (mData == null) { return; }
        mData.RedPackageIndex = mRedIndex;
        NetworkSystem.Instance.SendMessage(mData);
    }
}

public class GC_GetRedPackageHandler
{
    public static void Execute(object msg)
    {
        GC_GetRedPackage mMsg = msg as GC_GetRedPackage;
        if (mMsg == null) { return; }
        if (mMsg.Status == 1)
        {
            // The packet state is updated first, then the item id and count, before the tip and
            // button list events read them.
            GameManager.gameManager.PlayerDataPool.AcRedBagData.SyncAcRedBagDataState(mMsg.RedPackageIndex);
            GameManager.gameManager.PlayerDataPool.AcRedBagData.SyncAcRedBagItemIdAndNum(mMsg.ItemId, mMsg.ItemNum);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowTipAcRedBag, true);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowAcRedBagBtnList, false);
        }
    }
}
