/*
 * A popup that lists bag old-god items that can go into one compound slot. Init records the parent
 * panel and the target slot, builds the candidate list with GetEquipList and fills the grid with
 * rows. Clicking a row calls ConfirmPutIn at once. That puts the row's unit into the slot,
 * refreshes the parent panel and closes the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

public class SelectGuShenEquipListPanel : ComponentBase
{
    //--------common---------
    UIScrollView m_scrollView;
    UIGrid m_grid;
    GameObject m_prfbTableItem = null;
    CItemContainer m_backPack;
    UISprite m_BG;
    GameObject itemRoot01 = null;

    //---------other----------
    public CItem m_equipInfo = null;
    GuShenEquipItemInfo m_equipItemInfo = null;
    GuShenEquipCompoundPanel m_parentPanel = null;
    GuShenEquipTableItem m_currentTableItem = null;
    UILabel m_TittleLab;
    public override void Awake()
    {
        SetAttributes();
    }

    /// <summary>
    /// Uses attribute objects 0, 1, 5, 6 and 10, sprite 0 and label 0. The background is fixed at a
    /// height of 390 and object 6 is hidden. The row root node is created only once per component.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList _attr = GetAttrList();
        m_scrollView = _attr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_grid = _attr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_prfbTableItem = _attr.m_lstGameObj[10];
        m_BG = _attr.m_lstSprite[0];
        _attr.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        _attr.m_lstGameObj[6].SetActive(false);
        m_BG.height = 390;
        m_TittleLab = _attr.m_lstLabel[0];
        m_TittleLab.text = StrDictionary.GetClientDictionaryString(3100006);
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    

    /// <summary>
    /// Closes the popup by its UI id, SelectListTipsUI, after a click sound. The SiXiang list
    /// closes through the same id.
    /// </summary>
    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_BTN_ON_CLICK, 1.0f);
        UIManager.CloseUI(UIInfo.SelectListTipsUI);
    }

    void OnCloseFinished()
    {
        gameObject.SetActive(false);
    }
    public void Init(GuShenEquipCompoundPanel vParent, GuShenEquipItemInfo vEquipItemInfo)
    {
        m_parentPanel = vParent;
        m_equipItemInfo = vEquipItemInfo;
        var equipList = GetEquipList(vParent);

        // Rows from an earlier call are hidden first; each entry then takes a row from GetChild
        // under itemRoot01 and reactivates it.
        NGUITools.HideChildren(m_grid, itemRoot01, 0);
        for (int i = 0; i < equipList.Count; i++)
        {
            GameObject goTableItemCopy = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbTableItem.gameObject);
            goTableItemCopy.SetActive(true);
            GuShenEquipTableItem tableitem = CheckAndAddComp<GuShenEquipTableItem>(goTableItemCopy);
            if (tableitem != null)
            {
                tableitem.Selected = false;
                UIEventListener.Get(goTableItemCopy).onClick = TableItemOnClick;
                tableitem.Init(equipList[i]);
            }
        }
        // The grid is laid out only after all rows exist, and the scroll view is then reset to its
        // start.
        m_grid.Reposition();
        m_scrollView.ResetPosition();
        // An empty list still opens the popup, with a tip and no visible rows.
        if (equipList.Count == 0)
        {
            MessageTipManager.ShowTips(1545);
        }
        // Clearing the local list does not affect the rows, which keep their own unit reference
        // from Init.
        equipList.Clear();
    }
    /// <summary>
    /// Example: RequireIDList[1] is 5001 and the bag holds items with Ids 5001, 4000 and 5001. Both
    /// 5001 items are kept unless the panel already has them in a slot. A null compound entry skips
    /// every item and returns an empty list.
    /// </summary>
    static public List<WELTATROOldGodItemUnit> GetEquipList(GuShenEquipCompoundPanel vComPanel)
    {
        List<WELTATROOldGodItemUnit> equipList = new List<WELTATROOldGodItemUnit>();
            var gushenDataList = GameManager.gameManager.PlayerDataPool.GuShenData.BagItemList;
            Tab_ItemCompoundBase itemCompoundBase = vComPanel.GetGuShenEquipCompoundType();
            for (int equipIndex = 0; equipIndex < gushenDataList.Count; equipIndex++)
            {
                if (itemCompoundBase == null) continue;

                // RequireIDList must have at least two entries; the candidate match uses index 1.
                if (itemCompoundBase.RequireIDList[1] == gushenDataList[equipIndex].Id)
                {
                    CheckAddEquip(equipList, vComPanel, gushenDataList[equipIndex]);
                }
            }

        // Sorts by Id, highest first. List.Sort is not stable, so items with equal Ids may come in
        // any order.
        equipList.Sort( delegate(WELTATROOldGodItemUnit x, WELTATROOldGodItemUnit y)
        {
            return y.Id - x.Id;
        });
        return equipList;
        
    }

    static void CheckAddEquip(List<WELTATROOldGodItemUnit> lst, GuShenEquipCompoundPanel vParent, WELTATROOldGodItemUnit vCItem)
    {
        if (vParent.IsThisEquipInSlot(vCItem) == false)
        {
            lst.Add(vCItem);
        }
    }

    /// <summary>
    /// Picks up the row component of the clicked object and stores it for ConfirmPutIn; a null
    /// object or component ends the click.
    /// </summary>
    private void TableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        GuShenEquipTableItem tableItem = CheckAndAddComp<GuShenEquipTableItem>(vGo);
        if (tableItem == null)
        {
            return;
        }
        m_currentTableItem = tableItem;

            ConfirmPutIn();
    }

    /// <summary>
    /// 确认放入
    /// </summary>
    void ConfirmPutIn()
    {
        // Order matters: the slot is filled before the parent recalculates its rate and resyncs
        // breathing, and the popup closes last.
        GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound = true;
        m_equipItemInfo.SetSate(GuShenEquipItemInfo.EState.Item, m_currentTableItem.m_equipInfo);
        m_parentPanel.UpdateRate();
        m_parentPanel.SyncAllBreathing();
        CloseBtnOnClick();
    }

    /// <summary>
    /// 取消放入
    /// </summary>
    void CanelPutIn()
    {
        CloseBtnOnClick();
    }
}
