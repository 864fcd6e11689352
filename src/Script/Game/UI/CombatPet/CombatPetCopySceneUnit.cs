/*
 * Drives one stage cell in the combat pet copy scene list. Init resolves the scene row to its pet
 * base row and copy scene limit row, fills three reward items, and sets highlight, stars, mask and
 * unlock text from shared player data in m_combatPetData. Clicking an unlocked cell highlights it
 * and fires Event_CombatPetCopySceneUnitItem. Every other registered cell then clears its own
 * highlight in SetState. The click also stores the stage type and one-based index as the current
 * selection.
 */
using Games.Item;
using Games.UI;
using Shark;
using System.Collections.Generic;
using System;
using UnityEngine;
using Games.GlobeDefine;

public class CombatPetCopySceneUnit : ComponentBase
{
    private int m_BitNum = -1;
    GameObject m_SelectObj;
    private GameObject m_StarRoot;
    private Transform m_StarRootTr;
    private UILabel m_NameLabel;
    private UILabel m_UnLockLabel;
    private AttributeList m_AttrList;
    private Int32 m_StageType = (Int32)StageType.ST_SimpleStage;
    UIItemCtrl m_ItemCtrl1; 
    UIItemCtrl m_ItemCtrl2;
    UIItemCtrl m_ItemCtrl3;
    private GameObject m_Mask;
    private Tab_CopySceneLimit mTab = null;
    private Tab_CombatPetBase mBaseData = null;
    /// <summary>
    /// Only Init clears this, for a starred stage or for the stored lock stage.
    /// </summary>
    bool m_bLock = true;
    private int m_Index;
    private int m_StageIndex;
    private void InitInspector()
    {
        m_AttrList = GetAttrList();
        m_SelectObj = m_AttrList.m_lstGameObj[0];
        m_StarRoot = m_AttrList.m_lstGameObj[1];
        m_StarRootTr = m_StarRoot.transform;
        m_ItemCtrl1 = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[2]);
        m_ItemCtrl2 = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[3]);
        m_ItemCtrl3 = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[4]);
        m_NameLabel = m_AttrList.m_lstLabel[0];
        m_UnLockLabel = m_AttrList.m_lstLabel[1];
        m_AttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(BtnOnClick));
        m_Mask = m_AttrList.m_lstGameObj[5];
    }

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.IST_COMBATPET_COPYSCENE);
        InitInspector();
        // OnEnable is called directly so SetState is registered from Awake.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int,int>(EEventType.Event_CombatPetCopySceneUnitItem,SetState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int,int>(EEventType.Event_CombatPetCopySceneUnitItem, SetState);
    }
    public void Init(Tab_CombatPetScene mData,string mStage,int nIndex,int nStageIndex)
    {
        // The lock is reset first, so any early return below leaves the cell locked.
        m_bLock = true;
        if (mData == null)
        {
            return;
        }
        mBaseData = DataInstance<Tab_CombatPetBase>.Instance.GetDataById(mData.CombatPetBaseId);
        if (mBaseData == null)
        {
            return;
        }
        mTab = DataInstance<Tab_CopySceneLimit>.Instance.GetDataById(mBaseData.CopySceneId);
        if (mTab == null)
        {
            return;
        }
        m_Index = nIndex;
        m_StageIndex = nStageIndex;
        m_StageType = mData.StageType;
        m_NameLabel.text = mData.StageName;
        CItem mItem = new CItem();
        // ItemListList must hold at least three entries, one per reward square.
        mItem.ItemId = mData.ItemListList[0];
        m_ItemCtrl1.ChangeItem(mItem, m_BitNum);
        m_ItemCtrl1.SetBtnOnClickNoneBtnAndNoneGetPath();

        mItem = new CItem();
        mItem.ItemId = mData.ItemListList[1];
        m_ItemCtrl2.ChangeItem(mItem, m_BitNum);
        m_ItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();

        mItem = new CItem();
        mItem.ItemId = mData.ItemListList[2];
        m_ItemCtrl3.ChangeItem(mItem, m_BitNum);
        m_ItemCtrl3.SetBtnOnClickNoneBtnAndNoneGetPath();

        List<CombatPetCopySceneIdAndStar> mCombatPetCopyData = GameManager.gameManager.PlayerDataPool.m_combatPetData.m_CombatPetCopyData;

        // m_SelectStageIndex is one-based, so the cell with nIndex 0 is highlighted when it holds
        // 1.
        if (GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageType == m_StageType && 
            GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageIndex == nIndex + 1)
        {
            m_SelectObj.SetActive(true);
            m_NameLabel.color = new Color(0.1764706f, 0.1882353f, 0.2352941f);
        }
        else
        {
            m_SelectObj.SetActive(false);
            m_NameLabel.color = new Color(1f, 0.9176471f, 0.772549f);
        }

        // The star count comes from the entry whose StageId equals this pet base ID. With
        // duplicates the last one wins; with none it stays 0.
        int nStarNum = 0;
        for (int i = 0; i < mCombatPetCopyData.Count;i++)
        {
            if(mBaseData.ID == mCombatPetCopyData[i].StageId)
            {
                nStarNum = mCombatPetCopyData[i].nStarNum;
            }
        }
        if(nStarNum > 0)
        {
            m_Mask.SetActive(false);
            m_UnLockLabel.gameObject.SetActive(true);
            m_bLock = false;
            // Example: 2 stars sets children 0 and 1 to Star and child 2 to Star_bg, so the star
            // root needs at least three children.
            for (int i = 0; i < 3; i++)
            {
                if (i < nStarNum)
                {
                    m_StarRootTr.GetChild(i).GetComponent<UISprite>().spriteName = "Star";
                }
                else
                {
                    m_StarRootTr.GetChild(i).GetComponent<UISprite>().spriteName = "Star_bg";
                }
            }
            m_UnLockLabel.text = StrDictionary.GetClientDictionaryString(2030904);
            m_UnLockLabel.color = new Color(0.372549f, 1f, 0.7254902f);
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                m_StarRootTr.GetChild(i).GetComponent<UISprite>().spriteName = "Star_bg";
            }
            // An unstarred stage still opens when it is the stored lock stage, compared with the
            // same one-based index.
            if (m_StageType == GameManager.gameManager.PlayerDataPool.m_combatPetData.m_LockStageType&&
                m_Index + 1 == GameManager.gameManager.PlayerDataPool.m_combatPetData.m_LockStageIndex)
            {
                m_Mask.SetActive(false);
                m_UnLockLabel.gameObject.SetActive(false);
                m_bLock = false;
            }
            else
            {
                m_Mask.SetActive(true);
                m_UnLockLabel.gameObject.SetActive(true);
                // Below MinLvl the text gets MinLvl - 350 as its argument; otherwise a fixed
                // string is shown.
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level < mBaseData.MinLvl)
                {
                    m_UnLockLabel.text = StrDictionary.GetClientDictionaryString(2030905, mBaseData.MinLvl - 350);
                    m_UnLockLabel.color = new Color(0.9843137f, 1f, 1f);
                }
                else
                {
                    m_UnLockLabel.text = StrDictionary.GetClientDictionaryString(2030906);
                    m_UnLockLabel.color = new Color(0.9843137f, 1f, 1f);
                }
            }
        }

    }

    private void SetState(int nId,int nIndex)
    {

        // Every registered cell receives the event. A cell whose base ID differs drops its
        // highlight, and the second argument is ignored.
        if (nId != mBaseData.ID)
        {
            m_SelectObj.SetActive(false);
            m_NameLabel.color = new Color(1f, 0.9176471f, 0.772549f);
        }
    }

    public void BtnOnClick()
    {
        if(mTab == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_BTN_ON_CLICK);
        //判断等级
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < mBaseData.MinLvl)
        {
            MessageTipManager.ShowTips(2030910);
            return;
        }
        
        if (m_bLock)
        {
            MessageTipManager.ShowTips(2030910);
            return;
        }
        // The cell highlights itself before firing the event. Its own SetState then sees a
        // matching ID and leaves it selected.
        m_SelectObj.SetActive(true);
        m_NameLabel.color = new Color(0.1764706f, 0.1882353f, 0.2352941f);
        CEventManager.Instance.FireEvent<int, int>(EEventType.Event_CombatPetCopySceneUnitItem, mBaseData.ID, mBaseData.ID);
        // The stored selection lets a later Init restore the highlight on this cell.
        GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageType = m_StageType;
        GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageIndex = m_Index+1;
    }
}
