/*
 * A popup that lists SiXiang equipment that can go into a compound slot. The source is the SiXiang
 * bag list when the parent's selected type is 1 and the pet list for any other type. Each match is
 * wrapped in a new CItem, and items already in a slot are left out. Clicking a row puts it into
 * the target slot, refreshes the parent panel and closes the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

public class SelectSXEquipListPanel : ComponentBase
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
    SXEquipComItemCtr m_equipItemInfo = null;
    SXEquipCompoundPanel m_parentPanel = null;
    EquipTableItem m_currentTableItem = null;
    UILabel m_TittleLab;
    public override void Awake()
    {
        SetAttributes();
    }

    /// <summary>
    /// The row prefab is attribute object 7. EquipTableItem is added to the prefab here, so rows
    /// created from it already have that component.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList _attr = GetAttrList();
        m_scrollView = _attr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_grid = _attr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_prfbTableItem = _attr.m_lstGameObj[7];
        m_BG = _attr.m_lstSprite[0];
        _attr.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        CheckAndAddComp<EquipTableItem>(m_prfbTableItem);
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
    /// Plays a click sound and closes by the shared SelectListTipsUI id.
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
    /// <summary>
    /// Rows from an earlier call are hidden before the list is rebuilt. Each row is initialised
    /// with its CItem before its click handler is set.
    /// </summary>
    public void Init(SXEquipCompoundPanel vParent, SXEquipComItemCtr vEquipItemInfo)
    {
        m_parentPanel = vParent;
        m_equipItemInfo = vEquipItemInfo;
        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        List<CItem> equipList = GetEquipList(vParent);

        NGUITools.HideChildren(m_grid, itemRoot01, 0);
        for (int i = 0; i < equipList.Count; i++)
        {
            GameObject goTableItemCopy = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbTableItem.gameObject);
            goTableItemCopy.SetActive(true);
            EquipTableItem tableitem = CheckAndAddComp<EquipTableItem>(goTableItemCopy);
            if (tableitem != null)
            {
                tableitem.Selected = false;
                tableitem.Init(equipList[i]);
                UIEventListener.Get(goTableItemCopy).onClick = TableItemOnClick;
            }
        }
        m_grid.Reposition();
        m_scrollView.ResetPosition();
        // An empty list shows a tip and leaves the grid with no visible rows.
        if (equipList.Count == 0)
        {
            MessageTipManager.ShowTips(1545);
        }
        equipList.Clear();
        equipList = null;
    }
    /// <summary>
    /// Example: with type 1 and RequireIDList[1] set to 7002, each bag entry whose ItemId is 7002
    /// becomes a CItem unless it is already in a slot; null entries are skipped.
    /// </summary>
    static public List<CItem> GetEquipList(SXEquipCompoundPanel vCompoundPanel)
    {
        List<CItem> equipList = new List<CItem>();
        vCompoundPanel.GetSelectJie();
        vCompoundPanel.GetSelectStarCount();
        vCompoundPanel.GetSelectSuit();

        Tab_ItemCompoundBase itemCompoundBase = vCompoundPanel.GetEquipCompoundType();

        // Any type other than 1, including 0, reads the pet list.
        List<WELTATROEquipItem> siXiangEquips = vCompoundPanel.GetSelectType() == 1
            ? GameManager.gameManager.PlayerDataPool.SiXiangData.SiXiangBagList
            : GameManager.gameManager.PlayerDataPool.SiXiangData.SiXiangPetList;


        for (int equipIndex = 0; equipIndex < siXiangEquips.Count; equipIndex++)
        {
            if(siXiangEquips[equipIndex] == null) continue;
            
            if (itemCompoundBase.RequireIDList[1] == siXiangEquips[equipIndex].ItemId)
            {
                // Only ItemId, ItemGuid and a count of 1 are copied from the SiXiang record. Every
                // other CItem field keeps whatever new CItem() sets.
                CItem temp = new CItem();
                temp.ItemId = siXiangEquips[equipIndex].ItemId;
                temp.ItemGuid = siXiangEquips[equipIndex].ItemGuid;
                temp.ItemCount = 1;
                CheckAddEquip(equipList, vCompoundPanel, temp);
            }
        }
        // Sorts by ItemId, highest first; the order among equal ids is not fixed.
        equipList.Sort(delegate (CItem x, CItem y)
        {
            return y.ItemId - x.ItemId;
        });
        return equipList;

    }
    /// <summary>
    /// Picks up the row component of the clicked object and stores it before confirming; a null
    /// object or component ends the click.
    /// </summary>
    private void TableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        EquipTableItem tableItem = CheckAndAddComp<EquipTableItem>(vGo);
        if (tableItem == null)
        {
            return;
        }
        m_currentTableItem = tableItem;

        ConfirmPutIn();
        StrDictionary.GetClientDictionaryString(1546);
        
    }
    /// <summary>
    /// Leaves out any CItem for which the parent reports an occupied slot.
    /// </summary>
    static void CheckAddEquip(List<CItem> lst, SXEquipCompoundPanel vParent, CItem vCItem)
    {
        if (vParent.IsThisSXEquipInSlot(vCItem) == false)
        {
            lst.Add(vCItem);
        }
    }
    /// <summary>
    /// 确认放入
    /// </summary>
    void ConfirmPutIn()
    {
        // Marks a flag on the player data pool, fills the slot with the row's m_equipInfo, then
        // updates the parent's rate and breathing before closing.
        GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound = true;
        m_equipItemInfo.SetSate(SXEquipComItemCtr.EState.Item, m_currentTableItem.m_equipInfo);
        m_parentPanel.UpdateRate();
        m_parentPanel.SyncAllBreathing();
        m_parentPanel.IsThisSXEquipInSlot(m_currentTableItem.m_equipInfo);
        CloseBtnOnClick();
    }

    /// <summary>
    /// 取消放入
    /// </summary>
    void CanelPutIn()
    {
        // Only closes the popup; the slot keeps its current contents.
        CloseBtnOnClick();
    }
}
