/*
 * Builds the entry panel for a copy scene and decides whether the player may enter it. Awake
 * computes the item show mask and binds widgets by list index. InitPanel then reads copy scene
 * limit row 1400, compares the backpack count of its cost item with the required count, and fills
 * the reward grid with one item per Tab_GoldCopyAward row. OnClickEnter runs its checks in a fixed
 * order and ends in one of three ways: it shows a tip, it opens a team choice box, or it closes
 * the panel and sends the enter request.
 */
using Games.Item;
using Games.UI;
using Shark;
using System;
using Games.GlobeDefine;
using UnityEngine;

public class CoinSceneEnterUI : ComponentBase
{
    UICommonTitle m_Title;
    UILabel m_Titles;
    private int m_BitNum;
    private GameObject m_AttBtn;
    private UIItemCtrl m_SquareItem;
    private UIScrollView m_CopySceneScrollView;
    private UIGrid m_CoinSceneGrid;
    private GameObject m_CoinSceneGiftItem;
    private GameObject m_EnterBtn;
    private GameObject m_RewardPanel;
    private UILabel m_TiteLimit;
    private UILabel m_CountLimit;
    private UILabel m_TypeLimit;
    private UILabel m_LevelLimit;
    private UILabel m_CoinSceneDesc;
    bool bCanEnter = false;
    /// <summary>
    /// Set only in InitPanel, by comparing the backpack count of the cost item with CostNum, and
    /// read by OnClickEnter.
    /// </summary>
    bool bIsEnough = false;
    private Tab_CopySceneLimit m_CopySceneData = null;
    private Tab_GoldCopyAward m_GoldCopyAward = null;
    private GameObject itemRoot01;

    public override void Awake()
    {
        // Computed before base.Awake so the mask is ready when InitPanel passes it to every
        // UIItemCtrl.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.IST_WAREHOUSE);
        base.Awake();
        InitAttr();
        InitPanel();
    }
   
    private void InitAttr()
    {
        AttributeList mPanel = GetAttrList();
        // Widgets are bound by fixed positions in the attribute lists, so the prefab's list order
        // must match these indices.
        m_AttBtn = mPanel.m_lstGameObj[0];

        m_SquareItem = CheckAndAddComp<UIItemCtrl>(mPanel.m_lstGameObj[1]);
        m_CopySceneScrollView = mPanel.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_CoinSceneGrid = mPanel.m_lstGameObj[4].GetComponent<UIGrid>();
        m_CoinSceneGiftItem = mPanel.m_lstGameObj[5];
        m_EnterBtn = mPanel.m_lstGameObj[6];
        m_Title = CheckAndAddComp<UICommonTitle>(mPanel.m_lstGameObj[7]);
        m_Title.Init(UITYPE.UI_TYPE_COINSECNE, true, false, MONEYTYPE.MONEYTYPE_BindMoney,
            MONEYTYPE.MONEYTYPE_BindYuanBao,
            MONEYTYPE.MONEYTYPE_YUANBAO,
            MONEYTYPE.MONEYTYPE_INVALID);
        m_RewardPanel = mPanel.m_lstGameObj[8];
        // The reward panel gets its controller attached here and stays hidden until
        // ShowRewardPanelOnClick activates it.
        CheckAndAddComp<CoinSceneRewardPanel>(m_RewardPanel);
        m_TiteLimit = mPanel.m_lstLabel[0];
        m_CountLimit = mPanel.m_lstLabel[1];
        m_TypeLimit = mPanel.m_lstLabel[2];
        m_LevelLimit = mPanel.m_lstLabel[3];
        m_CoinSceneDesc = mPanel.m_lstLabel[4];

        mPanel.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickHelp));
        mPanel.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickEnter));
        mPanel.m_lstUIButton[3].onClick.Add(new EventDelegate(ShowRewardPanelOnClick));
        mPanel.m_lstUIButton[4].onClick.Add(new EventDelegate(GoToBtnOnClick));
    }
    private void InitPanel()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        // Row 1400 supplies the cost item, the cost count and the Id that OnClickEnter uses for
        // the cooldown check and the enter request.
        m_CopySceneData = DataInstance<Tab_CopySceneLimit>.Instance.GetDataById(1400);
        int num = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CopySceneData.CostItemID);
        // Example: with CostNum 1, zero items in the backpack gives bIsEnough false, and one or
        // more gives true.
        if (num < m_CopySceneData.CostNum)
        {
            bIsEnough = false;
        }
        else
        {
            bIsEnough = true;
        }
        CItem item = new CItem();
        item.ItemId = m_CopySceneData.CostItemID;
        item.ItemCount = num;
        // The square shows the owned count against the required count, for example 0 owned against
        // 1 needed.
        m_SquareItem.SetNeedCount(m_CopySceneData.CostNum, true);
        m_SquareItem.ChangeItem(item, m_BitNum);
        m_SquareItem.SetBtnOnClickNoneBtn();

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        // The grid is cleared through itemRoot01 before it is refilled from the
        // m_CoinSceneGiftItem template.
        NGUITools.HideChildren(m_CoinSceneGrid, itemRoot01, 0);
        int count = DataInstance<Tab_GoldCopyAward>.Instance.ListData.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject child = Games.UI.NGUITools.GetChild(m_CoinSceneGrid.gameObject, itemRoot01, m_CoinSceneGiftItem);
            UIItemCtrl item1 = CheckAndAddComp<UIItemCtrl>(child);
            CItem cItem = new CItem();
            // Only the award row's ID is assigned and no count is set on the item.
            cItem.ItemId = DataInstance<Tab_GoldCopyAward>.Instance.ListData[i].ID;
            item1.ChangeItem(cItem, m_BitNum);
            item1.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        // Layout and the scroll reset run after all children exist, so the grid places every entry
        // and the scroll view returns to its start.
        m_CoinSceneGrid.Reposition();
        m_CopySceneScrollView.ResetPosition();
    }
    private void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_HELP_ON_CLICK);
        // The dictionary text holds literal backslash-n pairs, which are turned into real line
        // breaks before display.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(30006023).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(30006022), NGUIText.Alignment.Left, 0);
    }
    //进入金钱副本
    private void OnClickEnter()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_BTN_ON_CLICK);
        // The checks run in this order: unknown current scene (silent), scene rules, cooldown,
        // item count, then team state. The request is sent only when every check passes.
        Tab_SceneClass SceneName = DataInstance<Tab_SceneClass>.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (SceneName == null)
        {
            return;
        }
        if (!SceneName.CanEnterCopyScene)
        {
            MessageTipManager.ShowTips(2003188);
            return;
        }
        // Entry is refused from a scene of Type 2 and from scene 1400, which is the same id loaded
        // in InitPanel.
        if (SceneName.Type == 2 || SceneName.SceneID == 1400)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }
        if(GameManager.gameManager.IsCopySceneCD(m_CopySceneData.Id))
        {
            return;
        }
        if (m_CopySceneData != null)
        {
            if (!bIsEnough)
            {
                // With too few items the click always stops here; the tip appears only when the
                // cost item exists in Tab_CommonItem.
                if (DataInstance<Tab_CommonItem>.Instance.GetDataById(m_CopySceneData.CostItemID) != null)
                {
                    MessageTipManager.ShowTips(30006025);
                }
                return;
            }
            if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
            {
                // While the player is in a team no request is sent. The box hands the copy scene
                // Id as the parameter to LeaveTeamAndGoCopyScene or JumpTeamUI.
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24033), string.Empty, LeaveTeamAndGoCopyScene, JumpTeamUI, m_CopySceneData.Id, null, NGUIText.Alignment.Center, -1, -1, StrDictionary.GetClientDictionaryString(1990001),
                    StrDictionary.GetClientDictionaryString(1662073));
                return;
            }

            // The panel closes before the request goes out.
            UIManager.CloseUI(UITYPE.UI_TYPE_COINSECNE);
            CG_RequestGoToCopyScene msg = new CG_RequestGoToCopyScene();
            msg.CopySceneId = m_CopySceneData.Id;
            NetworkSystem.Instance.SendMessage(msg);
        }
    }
    public void LeaveTeamAndGoCopyScene(object param)
    {
        // param is the copy scene Id from the message box, passed on unchanged to the quit
        // request.
        GameManager.gameManager.TeamManager.RequestQuitTeam(param);
        UIManager.CloseUI(UITYPE.TEAM_LIST);
        UIManager.CloseUI(UITYPE.UI_TYPE_COINSECNE);
    }
    public void JumpTeamUI(object param)
    {
        // Event_UpdateTeamInfo is fired from the ShowUI callback, once the team UI has been shown.
        UIManager.ShowUI(UITYPE.UI_TYPE_TEAM, delegate (bool bSync, object[] vParam)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamInfo);
        });
        UIManager.CloseUI(UITYPE.UI_TYPE_COINSECNE);
    }
    private void ShowRewardPanelOnClick()
    {
        if(!m_RewardPanel.activeSelf)
        {
            m_RewardPanel.gameObject.SetActive(true);
        }
    }
    private void GoToBtnOnClick()
    {
        UIManager.CloseUI(UITYPE.UI_TYPE_COINSECNE);
        // The rank base id is cached before ShowUI, so it is already in place when the rank UI
        // opens.
        GameManager.gameManager.RankManager.CacheRankeBaseId = 60;
        UIManager.ShowUI(UITYPE.UI_TYPE_RANK, null);
    }
}
