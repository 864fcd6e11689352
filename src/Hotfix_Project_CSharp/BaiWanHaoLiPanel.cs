/*
 * Fills one reward tab page: a left grid with one item per table row whose type equals
 * PlayerDataPool.BaiWanHaoLiTabID, and a right list of claim records from
 * PlayerDataPool.BaiWanHaoLiRecordList. Each left item gets a BaiWanPacketLogic that handles its
 * own state and claim button, and the left scroll view springs toward the grid row holding the
 * first claimable item. The right list and both labels are rebuilt on every
 * Event_BaiWanHaoLiBtnUpdate while registered. Enabling also sends a CG_GetBaiWanHaoLiReward_Ask
 * with RewardIndex 0.
 */
using System.Collections.Generic;
using UnityEngine;
using SharkCommonConfig;
using Shark;

public class BaiWanHaoLiPanel : ComponentBase
{
    UIScrollView m_LScroll;
    GameObject m_LItem;
    UIGrid m_LGrid;

    UIScrollView m_RScroll;
    UITable m_RGrid;
    GameObject m_RItem;

    UILabel m_CurLevelLabel;
    UILabel m_PacketCountLabel;


    GameObject itemRoot01;
    GameObject itemRoot02;
    /// <summary>
    /// Rows shown in the left grid; cleared and refilled on each InitLeft.
    /// </summary>
    List<Tab_BaiWanHaoLi> tabList = new List<Tab_BaiWanHaoLi>();

    /// <summary>
    /// Y of the left scroll view right after ResetPosition, used as the origin of the spring
    /// target.
    /// </summary>
    float m_LScrollYPos;


    /// <summary>
    /// Creates the two empty root nodes once, then binds objects and builds both lists before
    /// OnEnable registers for updates and sends the request.
    /// </summary>
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        InitAttr();
        InitLeft();
        InitRight();

        OnEnable();
    }

    public override void OnEnable()
    {
        GetRecord();

        // Paired with the removal in OnDisable, which OnDestroy also calls.
        CEventManager.Instance.RegisterEvent(EEventType.Event_BaiWanHaoLiBtnUpdate, InitRight);

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BaiWanHaoLiBtnUpdate, InitRight);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void InitAttr()
    {
        // Attribute slots are positional: 0 to 2 left scroll, item template and grid; 3 to 5 right
        // scroll, table and item template; 6 and 7 the two labels.
        var _info = GetAttrList();
        m_LScroll = _info.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_LItem = _info.m_lstGameObj[1];
        m_LGrid = _info.m_lstGameObj[2].GetComponent<UIGrid>();

        m_RScroll = _info.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_RGrid = _info.m_lstGameObj[4].GetComponent<UITable>();
        m_RItem = _info.m_lstGameObj[5];

        m_CurLevelLabel = _info.m_lstGameObj[6].GetComponent<UILabel>();
        m_PacketCountLabel = _info.m_lstGameObj[7].GetComponent<UILabel>();
    }
    void InitLeft()
    {
        // Filters the whole table down to rows of the current tab's type, e.g. BaiWanHaoLiTabID 2
        // keeps only login-day rows.
        tabList.Clear();
        List<Tab_BaiWanHaoLi> tempLst = DataInstance<Tab_BaiWanHaoLi>.Instance.ListData;
        for (int i = 0; i < tempLst.Count; i++)
        {
            if (tempLst[i].type == GameManager.gameManager.PlayerDataPool.BaiWanHaoLiTabID)
            {
                tabList.Add(tempLst[i]);
            }
        }
        // Hides the grid's current children before GetChild hands out an item object per row, with
        // m_LItem as the template.
        NGUITools.HideChildren(m_LGrid, itemRoot01);
        int tempIndex = -1;
        for (int i = 0; i < tabList.Count; i++)
        {
            var tempGameObject = NGUITools.GetChild(m_LGrid.gameObject, itemRoot01, m_LItem);
            var logic = CheckAndAddComp<BaiWanPacketLogic>(tempGameObject);
            tempGameObject.name = tabList[i].charLv.ToString();
            logic.IniteItem(tabList[i]);
            // Remembers only the first claimable item; stays -1 when nothing can be claimed.
            if (logic.IsCanGet() && tempIndex == -1)
            {
                tempIndex = i;
            }
        }
        m_LGrid.Reposition();
        m_LScroll.ResetPosition();
        m_LScrollYPos = m_LScroll.transform.localPosition.y;
        // Grid rows hold four cells, so integer division gives that item's row: index 9 adds 2 *
        // cellHeight to the reset Y, and -1 / 4 is 0 in C#, which keeps the top row.
        Vector3 endPos = new Vector3(m_LScroll.transform.localPosition.x, (tempIndex / 4) * m_LGrid.cellHeight + m_LScrollYPos, m_LScroll.transform.localPosition.z);
        // Animates the scroll view to the target instead of jumping there.
        SpringPanel.Begin(m_LScroll.gameObject, endPos, 10);
    }

    void InitRight()
    {
        // One label line per record, in list order; an item object without a UILabel is left
        // unset.
        var tempLst = GameManager.gameManager.PlayerDataPool.BaiWanHaoLiRecordList;

        NGUITools.HideChildren(m_RGrid, itemRoot01);
        for (int i = 0; i < tempLst.Count; i++)
        {
            var tempGameObject = NGUITools.GetChild(m_RGrid.gameObject, itemRoot01, m_RItem);
            UILabel tempLabel = tempGameObject.GetComponent<UILabel>();
            if (tempLabel != null)
            {
                tempLabel.text = StrDictionary.GetClientDictionaryString(30001213, tempLst[i].Name, GetRecordItem(tempLst[i]));
            }
        }
        m_RGrid.Reposition();
        m_RScroll.ResetPosition();
        // Called here so each record update also refreshes the level and count labels.
        SetCount();
    }

    /// <summary>
    /// Formats only the first reward item and its first count as name*count, e.g. an item named Gem
    /// with count 5 gives Gem*5; returns an empty string for a null record, an unknown row or an
    /// unknown item.
    /// </summary>
    string GetRecordItem(WELTATROBaiWanHaoLiRewardData vData)
    {
        string temp = "";
        if (vData == null)
        {
            return temp;
        }

        var curTab = DataInstance<Tab_BaiWanHaoLi>.Instance.GetDataById(vData.RewardIndex);
        if (curTab != null)
        {
            var curItem = DataInstance<Tab_CommonItem>.Instance.GetDataById(curTab.RewardItemIdList[0]);
            if (curItem != null)
            {
                temp = curItem.Name + "*" + curTab.RewardItemNumList[0].ToString();
            }
        }

        return temp;
    }

    void SetCount()
    {
        // Tab type 1 shows the character level and type 2 the total login days; any other value
        // leaves the label as it was.
        if (GameManager.gameManager.PlayerDataPool.BaiWanHaoLiTabID == 1)
        {
            m_CurLevelLabel.text = StrDictionary.GetClientDictionaryString(30001210, GameManager.gameManager.PlayerDataPool.AttrData.Level);
        }
        else if (GameManager.gameManager.PlayerDataPool.BaiWanHaoLiTabID == 2)
        {
            m_CurLevelLabel.text = StrDictionary.GetClientDictionaryString(30001211, GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_TotalLoginDays));
        }
        // Claimed and total amounts both sum RewardShowItemId across the whole table, not only the
        // current tab.
        m_PacketCountLabel.text = StrDictionary.GetClientDictionaryString(30001212, GetHasPacketCount(), GetAllPacketCount());
    }
    /// <summary>
    /// Sums RewardShowItemId over every row, e.g. rows of 10 and 20 give 30.
    /// </summary>
    int GetAllPacketCount()
    {
        List<Tab_BaiWanHaoLi> tempLst = DataInstance<Tab_BaiWanHaoLi>.Instance.ListData;
        int tempCount = 0;
        for (int i = 0; i < tempLst.Count; i++)
        {
            tempCount += tempLst[i].RewardShowItemId;
        }

        return tempCount;
    }

    /// <summary>
    /// Adds a row's RewardShowItemId once for each time its Id appears in the claimed list, e.g.
    /// claimed Ids 1 and 3 with amounts 10 and 30 give 40.
    /// </summary>
    int GetHasPacketCount()
    {
        int tempCount = 0;
        List<int> tempList = GameManager.gameManager.PlayerDataPool.BaiWanHaoLiRewardList;
        List<Tab_BaiWanHaoLi> tempLst = DataInstance<Tab_BaiWanHaoLi>.Instance.ListData;
        for (int i = 0; i < tempLst.Count; i++)
        {
            for (int j = 0; j < tempList.Count; j++)
            {
                if (tempLst[i].Id == tempList[j])
                {
                    tempCount += tempLst[i].RewardShowItemId;
                }
            }
        }
        return tempCount;
    }
    /// <summary>
    /// Unlike the claim button, which sends a row Id, this request carries RewardIndex 0.
    /// </summary>
    void GetRecord()
    {
        var msg = new CG_GetBaiWanHaoLiReward_Ask();
        msg.RewardIndex = 0;
        NetWorkHelper.Instance.SendMessage(msg);
    }
}
