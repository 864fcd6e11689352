/*
 * Fills a scrollable list of daily rank rewards, one row per Tab_DailyRankBonus entry. Each row
 * holds a rank marker and a nested grid of reward items. Awake creates two holding nodes first:
 * itemRoot01 for rows and itemRoot02 for item squares. The close button only deactivates this
 * object; CoinSceneEnterUI reactivates it when its reward button is clicked.
 */
using Games.Item;
using Games.UI;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class CoinSceneRewardPanel : ComponentBase
{
    private UIScrollView m_Scroll;
    private UIGrid m_Grid;
    private GameObject m_ItemObj;
    private GameObject m_SquItemObj;

    private UIButton m_CloseBtn;

    private GameObject itemRoot01;
    private GameObject itemRoot02;

    private int m_BitNum;
    public override void Awake()
    {
        // Both roots must exist before InitPanel runs, because row and item creation go through
        // them.
        if(itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if(itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.IST_WAREHOUSE);
        InitInspector();
        InitPanel();
    }
    private void InitInspector()
    {
        AttributeList mPanel = GetAttrList();

        m_Scroll = mPanel.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = mPanel.m_lstGameObj[1].GetComponent<UIGrid>();
        m_ItemObj = mPanel.m_lstGameObj[2];
        m_SquItemObj = mPanel.m_lstGameObj[3];
        m_CloseBtn = mPanel.m_lstGameObj[4].GetComponent<UIButton>();
        m_CloseBtn.onClick.Add(new EventDelegate(CloseBtnOnClick));
    }
    private void InitPanel()
    {
        List<Tab_DailyRankBonus> mList = DataInstance<Tab_DailyRankBonus>.Instance.ListData;
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);
        for (int i = 0; i < mList.Count; i++)
        {
            // Row children are found by the names ItemList, Icon and Desc; if one is missing, that
            // part of the row is skipped.
            GameObject itemObj = Games.UI.NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemObj);

            Transform itemList = itemObj.transform.Find("ItemList");
            if (itemList != null)
            {
                UIGrid itemGrid = itemList.GetComponent<UIGrid>();
                InitItem(mList[i], itemGrid );
            }
            Transform rankIcon = itemObj.transform.Find("Icon");
            if (rankIcon != null)
            {
                // Ranks up to 3 show an icon whose sprite is named after rankMin, so rankMin 2
                // uses sprite "2". Higher ranks show the number as text in Desc.
                if (mList[i].rankMin <= 3)
                {
                    rankIcon.gameObject.SetActive(true);
                }
                rankIcon.GetComponent<UISprite>().spriteName = mList[i].rankMin.ToString();
            }
            Transform rankDesc = itemObj.transform.Find("Desc");
            if (rankDesc != null)
            {
                if (mList[i].rankMin > 3)
                {
                    rankDesc.gameObject.SetActive(true);
                }
                rankDesc.GetComponent<UILabel>().text = mList[i].rankMin.ToString();
            }
        }
       

        m_Grid.Reposition();
        m_Scroll.ResetPosition();
    }
    private void InitItem(Tab_DailyRankBonus vTab,UIGrid mItemGrid)
    {
        if(vTab == null || mItemGrid == null)
        {
            return;
        }
        // itemRoot02 is shared by the item grids of every row.
        NGUITools.HideChildren(mItemGrid, itemRoot02, 0);
        for (int i = 0; i < vTab.ItemIDList.Count; i++)
        {
            // Negative ids are skipped. ItemNumList is read at the same index, so the two lists
            // must line up entry for entry.
            if (vTab.ItemIDList[i] >= 0)
            {
                GameObject itemObj = Games.UI.NGUITools.GetChild(mItemGrid.gameObject, itemRoot02, m_SquItemObj);
                UIItemCtrl mItemCtrl = CheckAndAddComp<UIItemCtrl>(itemObj);
                CItem item = new CItem();
                item.ItemId = vTab.ItemIDList[i];
                item.ItemCount = vTab.ItemNumList[i];
                mItemCtrl.ChangeItem(item, m_BitNum);
                mItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        mItemGrid.Reposition();
    }
    private void CloseBtnOnClick()
    {
        if(gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }
}
