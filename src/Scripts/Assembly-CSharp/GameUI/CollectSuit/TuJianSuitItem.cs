/*
 * Shows one suit entry in a collection list: Init fills the name, an unlocked-over-total label,
 * the lock visuals and the icon, and CheckRedPoint turns on a marker when a reward stage is
 * reachable. GetUnLockNum maps each of the suit's item ids to a slot number, asks
 * CollectSuitUILogic.IsUnlock about each one and keeps the unlocked ids in m_unlockItemList.
 * CheckRedPoint reads that kept list, so Init must run first for the current data.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class SuitItem : ComponentBase
{
    private GameObject m_unLock;
    private GameObject m_lock;
    private GameObject m_select;
    private UIItemCtrl m_itemCtrl;
    private GameObject m_redPoint;
    private UILabel m_name;
    private UILabel m_unLockNum;
    private int m_BitNum;
    private Tab_TaoZhuangBase m_data;
    public Tab_TaoZhuangBase Data { get { return m_data; } }

    /// <summary>
    /// Maps item id to slot number and is rebuilt on every GetUnLockNum call; its keys must be
    /// distinct across slots because Add rejects a repeated key.
    /// </summary>
    private Dictionary<int, int> m_suitItemsDict = new Dictionary<int, int>();
    /// <summary>
    /// Holds the ids that passed IsUnlock and stays filled after Init so CheckRedPoint can compare
    /// its count against stage thresholds.
    /// </summary>
    private List<int> m_unlockItemList = new List<int>();

    private List<WELTATROWuShuangSuit> CollectSuitData { get { return GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits; } }

    private void InitInspector()
    {
        var attributeList = GetAttrList();
        var goList = attributeList.m_lstGameObj;

        // The prefab's object list has a fixed order: unlocked view, locked view, selection frame,
        // item icon, red point.
        m_unLock = goList[0];
        m_lock = goList[1];
        m_select = goList[2];
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(goList[3]);
        m_redPoint = goList[4];

        var lblList = attributeList.m_lstLabel;
        m_name = lblList[0];
        m_unLockNum = lblList[1];
    }

    public override void Awake()
    {
        // Computed once per instance from a fixed show-type id and passed to ChangeItem for the
        // icon.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(20000);

        InitInspector();
    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }
    public void Init(Tab_TaoZhuangBase vData)
    {
        m_data = vData;
        m_name.text = vData.Name;
        int unLockNum = GetUnLockNum();
        // Shows unlocked over total, e.g. 3 unlocked with Quantity 7 gives （3/7）; the total comes
        // from the table, not from how many slots are filled.
        m_unLockNum.text = "（" + unLockNum.ToString() + "/" + vData.Quantity.ToString() + "）";
        // The suit counts as unlocked once any single piece is; with zero pieces the locked view
        // and a locked icon stay on.
        var bUnlock = unLockNum > 0;
        m_unLock.SetActive(bUnlock);
        m_lock.SetActive(!bUnlock);

        var changeItem = new Games.Item.CItem();
        changeItem.ItemId = vData.Icon;
        m_itemCtrl.ChangeItem(changeItem, m_BitNum);
        m_itemCtrl.SetLock(!bUnlock);
    }

    public void SetSelect(bool active)
    {
        if(active != m_select.activeSelf)
            m_select.SetActive(active);
    }

    private int GetUnLockNum()
    {
        // Clears both collections so a reused entry carries over no ids from the suit it showed
        // before.
        m_suitItemsDict.Clear();
        m_unlockItemList.Clear();

        // -1 marks an empty slot; the four fixed slots take their ids straight from ItemIdList
        // indices 0 to 3.
        if (m_data.ItemIdList[0] != -1)
            m_suitItemsDict.Add(m_data.ItemIdList[0], (int)CollectSuitUILogic.ECollectSuitPosNo.headwear);
        if (m_data.ItemIdList[1] != -1)
            m_suitItemsDict.Add(m_data.ItemIdList[1], (int)CollectSuitUILogic.ECollectSuitPosNo.armor);
        if (m_data.ItemIdList[2] != -1)
            m_suitItemsDict.Add(m_data.ItemIdList[2], (int)CollectSuitUILogic.ECollectSuitPosNo.pants);
        if (m_data.ItemIdList[3] != -1)
            m_suitItemsDict.Add(m_data.ItemIdList[3], (int)CollectSuitUILogic.ECollectSuitPosNo.shoes);

        // One index from GetTabDataIndexByMenPai picks the entry in all three MenPai lists.
        var index = CollectSuitUILogic.GetTabDataIndexByMenPai();
        if(m_data.MenPaiHairList[index] != -1)
            m_suitItemsDict.Add(m_data.MenPaiHairList[index], (int)CollectSuitUILogic.ECollectSuitPosNo.hair);
        if (m_data.MenPaiClothesList[index] != -1)
            m_suitItemsDict.Add(m_data.MenPaiClothesList[index], (int)CollectSuitUILogic.ECollectSuitPosNo.clothes);
        if (m_data.MenPaiWeaponList[index] != -1)
            m_suitItemsDict.Add(m_data.MenPaiWeaponList[index], (int)CollectSuitUILogic.ECollectSuitPosNo.weapon);

        // Copies the keys so the loop walks a plain list while the dictionary gives each id's slot
        // to IsUnlock.
        var itemIDList = new List<int>(m_suitItemsDict.Keys);
        for (int i = 0; i < itemIDList.Count; ++i)
        {
            if(CollectSuitUILogic.IsUnlock(itemIDList[i], m_suitItemsDict[itemIDList[i]]))
                m_unlockItemList.Add(itemIDList[i]);
        }

        return m_unlockItemList.Count;
    }
    /// <summary>
    /// Depends on m_data and m_unlockItemList as left by the last Init.
    /// </summary>
    public void CheckRedPoint()
    {
        var bHasUnLockReward = false;
        for(int i=0; i<CollectSuitData.Count; ++i)
        {
            if (CollectSuitData[i].BaseID == m_data.ID)
            {
                if (CollectSuitData[i].SuitID < 0)// 如果是-1，说明没接取过目前该组套装的奖励
                {
                    // 取到第一阶段的奖励
                    var walfareID = CollectSuitData[i].BaseID*100 + 1;
                    var tab = Shark.DataInstance<Tab_TaoZhuangAttr>.Instance.GetDataById(walfareID);
                    if(tab != null && m_unlockItemList.Count >= tab.Quantity)
                        bHasUnLockReward = true;
                }
                else
                {
                    // 取服务器下一阶段的奖励，如果存在的话
                    var walfareID = CollectSuitData[i].SuitID + 1;
                    var tab = Shark.DataInstance<Tab_TaoZhuangAttr>.Instance.GetDataById(walfareID);
                    if (tab != null && m_unlockItemList.Count >= tab.Quantity)
                        bHasUnLockReward = true;
                }
                // Only the first record for this suit is checked; with no matching record the
                // marker stays off.
                break;
            }
        }
        m_redPoint.SetActive(bHasUnLockReward);
    }
}
