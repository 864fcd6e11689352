/*
 * Runs the ancient seal shop and treasure hunt flow. The CG classes build and send requests, and
 * the GC handlers write the replies into AcTreasureHuntDataList and fire UI events. When a search
 * reply says the next level is reached, the handler sends the open-UI request again. Its reply
 * then reloads the user level and all units, uses and resets CurSelectedIndex, and consumes the
 * IsReset flag.
 */
using System.Collections.Generic;
using Shark;

public class GC_AncientSealShopData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_AncientSealShopData mMsg = msg as GC_AncientSealShopData;
        if (mMsg == null)
        {
            return;
        }
        List<AncientShopItemData> tempDataList = mMsg.AncientSealShopData;
        // Shop entries are synced one at a time and the stored list is not cleared first. The shop
        // end time is written after all items.
        for (int i = 0; i < tempDataList.Count; i++)
        {
            GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.SyncAcHuntShopItem(tempDataList[i]);
        }
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.ShopEndTime = mMsg.ShopEndTime;
    }
}

public class CG_BuyAncientSealShop_RetHandler
{
    public static void Execute(int mTabId, int mBuyCount)
    {
        CG_BuyAncientSealShop mCMsg = new CG_BuyAncientSealShop();
        if (mCMsg == null) { return; }
        mCMsg.TabId = mTabId;
        mCMsg.BuyCount = mBuyCount;
        NetworkSystem.Instance.SendMessage(mCMsg);        
    }
}

public class GC_BuyAncientSealShop_RetHandler
{
    public static void Execute(object msg)
    {
        GC_BuyAncientSealShop mMsg = msg as GC_BuyAncientSealShop;
        if (mMsg == null) { return; }
        // Only Status 0 counts as a successful purchase; other statuses return with no tip and no
        // data change.
        if (mMsg.Status != 0) { return; }
        MessageTipManager.ShowTips(3117);
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.SyncAcHuntShopItem(mMsg.BuyShopData);
        // The event carries the bought item's TabId, and a separate event follows for the cost
        // item.
        CEventManager.Instance.FireEvent(EEventType.Event_GC_BuyAncientSealShop, mMsg.BuyShopData.TabId);
        CEventManager.Instance.FireEvent(EEventType.Event_GC_BuyAncientSealShopCostItem);
    }
}

public class CG_OpenSearchAncientSealUI_RetHandler
{
    public static void Execute()
    {
        CG_OpenSearchAncientSealUI mCMsg = new CG_OpenSearchAncientSealUI();
        if (mCMsg == null) { return; }
        NetworkSystem.Instance.SendMessage(mCMsg);
    }
}

public class GC_OpenSearchAncientSealUI_RetHandler
{
    public static void Execute(object msg)
    {
        GC_OpenSearchAncientSealUI mMsg = msg as GC_OpenSearchAncientSealUI;
        if (mMsg == null) { return; }
        if (mMsg.AncientSealData == null) { return; }

        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.SyncAcHuntUserLV(mMsg.AncientSealData.UserLevel);
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.SyncAcHuntTotalData(mMsg.AncientSealData.AncientSealUnits);
        
        // A CurSelectedIndex of -1 means no selection. Otherwise its hunt id is looked up and sent
        // with true, where the search reply below sends false.
        int curSelectedIndex = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.CurSelectedIndex;
        if (curSelectedIndex != -1)
        {
            int huntId = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntId(curSelectedIndex);
            CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntCheckAndAddShowHunt, huntId, true);
        }

        CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntSetRedShow);
        // The selection is cleared after every open reply, so it applies to one reply only.
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.CurSelectedIndex = -1;

        // IsReset is consumed once: the reset event fires and the flag is cleared, so a later open
        // reply does not reset again.
        if (GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsReset)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntReset);
            GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsReset = false;
        }
    }
}

public class CG_SearchAncientSeal_RetHandler
{
    public static void Execute(int mSearchLevel,int mSearchType)
    {
        CG_SearchAncientSeal mCMsg = new CG_SearchAncientSeal();
        if (mCMsg == null) { return; }
        mCMsg.SearchLevel = mSearchLevel;
        mCMsg.SearchType = mSearchType;
        NetworkSystem.Instance.SendMessage(mCMsg);        
    }
}

public class GC_SearchAncientSeal_RetHandler
{
    public static void Execute(object msg)
    {
        GC_SearchAncientSeal mMsg = msg as GC_SearchAncientSeal;
        if (mMsg == null) { return; }
        // The explosion effect fires before the unit data is synced.
        CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntItemExplosionEffect);  
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.SyncAcHuntingData(mMsg.AncientSealUnit);

        // Here the hunt id comes from the unit's TreasureLevel, while the open reply passes
        // CurSelectedIndex to the same GetHuntId.
        int huntId = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntId(mMsg.AncientSealUnit.TreasureLevel);

        CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntCheckAndAddShowHunt, huntId, false);
        CEventManager.Instance.FireEvent(EEventType.Event_GC_RewardAncientSeal, huntId);
        CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntSetRedItemShow, huntId);
        CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntSetRedShow);

        // On a next-level result, the exit-point check and tip run first. Then Execute sends a
        // fresh open request, whose reply reloads the full data through
        // GC_OpenSearchAncientSealUI_RetHandler.
        if (mMsg.IsNextLevl == true)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntCheckIsExitPoint);
            MessageTipManager.ShowTips(2120027);
            CG_OpenSearchAncientSealUI_RetHandler.Execute();
        }
    }
}

public class CG_RewardAncientSeal_RetHandler
{
    public static void Execute(int mRewardID, int mRewardLevel)
    {
        CG_RewardAncientSeal mCMsg = new CG_RewardAncientSeal();
        if (mCMsg == null) { return; }
        // The arguments are in the order id, then level, but the id is written to RewardPoint and
        // the level to RewardLevel.
        mCMsg.RewardLevel = mRewardLevel;
        mCMsg.RewardPoint = mRewardID;
        NetworkSystem.Instance.SendMessage(mCMsg);
    }
}

public class GC_RewardAncientSeal_RetHandler
{
    public static void Execute(object msg)
    {
        GC_RewardAncientSeal mMsg = msg as GC_RewardAncientSeal;
        if (mMsg == null) { return; }
        // The reward reply repeats the search reply's sync and event steps, without the explosion
        // effect, the show-hunt event or the next-level handling.
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.SyncAcHuntingData(mMsg.AncientSealUnit);
        int huntId = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntId(mMsg.AncientSealUnit.TreasureLevel);
        CEventManager.Instance.FireEvent(EEventType.Event_GC_RewardAncientSeal, huntId);
        CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntSetRedItemShow, huntId);
        CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntSetRedShow);
    }
}
