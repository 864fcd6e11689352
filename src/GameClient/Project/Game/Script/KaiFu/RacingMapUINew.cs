/*
 * Shows the player's racing and star-map figures and routes its buttons to other windows. These
 * figures are the conversion rate, progress, ranks, tickets, score, star counts by type and end
 * time. Awake binds labels and buttons from the attribute list, subscribes to data and rate
 * events, fills every label and pushes 872 into the UI cache, the same id the close button passes
 * to CloseUI. The award, task, rank and shop buttons share one guard: a function-open-time check,
 * then a tip and no action while the current scene is a ShenYu scene. Which buttons are visible
 * depends on the IsNewTiShen and IsNewTiShen3 flags and on whether the character is new.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;

public class RacingMapUINew : ComponentBase
{
    private UILabel m_ZhanLingLabel;
    private UILabel m_ZhuanHuaLv;
    private UILabel m_RacingProgress;
    private UILabel m_RacingRank;
    private UILabel m_XingTuProgress;
    private UILabel m_XingTuRank;
    private UILabel m_MenPiao;
    private UILabel m_Score;
    private UILabel m_MoYuZhanGong;
    private UILabel m_EndTimeLabel;
    private XingYuTuPanel m_XingYuTuPanel;
    private GameObject m_TaskRedPointObj;

    /// <summary>
    /// Read through GameManager on every access rather than cached.
    /// </summary>
    private XingYuRacingManager XingYuRacingManager { get { return GameManager.gameManager.XingYuRacingManager; } }

	public override void Awake()
	{
		// Labels must be bound before InitInfo writes to them, and OnEnable subscribes before the
		// first fill.
		InitInspector();
		OnEnable();
		InitInfo();
		UIManager.AddCacheUIInfo(872);
	}

	public override void OnEnable()
	{
		// Server data updates refill all labels; a rate update only refreshes the conversion-rate
		// label.
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateXingYuData, InitInfo);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMoYuZhuanHuaLv, UpdateZhunHuaLv);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateXingYuData, InitInfo);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMoYuZhuanHuaLv, UpdateZhunHuaLv);
	}

    /// <summary>
    /// Label slots 0 to 7 are required. Slots 8 and 9 are optional, and when absent their fields
    /// stay null and InitInfo skips them. Button slots 0 to 7 are always wired, while slots 8 to 10
    /// are read only in the IsNewTiShen branch.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        m_ZhanLingLabel = attrList.m_lstLabel[0];
        m_ZhuanHuaLv = attrList.m_lstLabel[1];
        m_RacingProgress = attrList.m_lstLabel[2];
        m_RacingRank = attrList.m_lstLabel[3];
        m_XingTuProgress = attrList.m_lstLabel[4];
        m_XingTuRank = attrList.m_lstLabel[5];
        m_MenPiao = attrList.m_lstLabel[6];
        m_Score = attrList.m_lstLabel[7];
        if (attrList.m_lstLabel.Count > 8)
        {
            m_EndTimeLabel = attrList.m_lstLabel[8];
        }
        if (attrList.m_lstLabel.Count > 9)
        {
            m_MoYuZhanGong = attrList.m_lstLabel[9];
        }
        m_XingYuTuPanel = CheckAndAddComp<XingYuTuPanel>(attrList.m_lstGameObj[0], true);
        m_XingYuTuPanel.ProcessInit(null);
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OpenPointAwardBtnClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OpenTaskBtnClick));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OpenRankBtnClick));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(OpenShopBtnClick));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(TipInfoBtnOnClick));
        attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnCloseBtnClick));
        attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnGongGaoBtnClick));
        attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnZhanLingBtnClick));

        // The task button must have a child named RedPoint; Transform.Find returns null otherwise,
        // and reading .gameObject then throws.
        m_TaskRedPointObj = attrList.m_lstUIButton[1].transform.Find("RedPoint").gameObject;

        // In this layout the task, close and notice buttons are hidden, and mail, bag and money
        // buttons are wired instead. The BottomBtn row is swapped for the TSBTNS row, and button 7
        // is hidden.
        if (Utils.IsNewTiShen())
        {
            //神域bsu需求
            attrList.m_lstUIButton[1].gameObject.SetActive(false);
            attrList.m_lstUIButton[5].gameObject.SetActive(false);
            attrList.m_lstUIButton[6].gameObject.SetActive(false);

            UIButton btnMail = attrList.m_lstUIButton[8];
            UIButton btnBag = attrList.m_lstUIButton[9];
            UIButton btnMoney = attrList.m_lstUIButton[10];

            btnMail.onClick.Add(new EventDelegate(MailBtnOnClick));
            btnBag.onClick.Add(new EventDelegate(BagBtnOnClick));
            btnMoney.onClick.Add(new EventDelegate(RMBBtnOnClick));

            Transform bottomButtonRoot = transform.Find("MainPanel/RightPanel/BottomBtn");
            if (null != bottomButtonRoot)
            {
                UIChecker.SetActive(bottomButtonRoot.gameObject, false);
            }

            bottomButtonRoot = transform.Find("MainPanel/RightPanel/TSBTNS");
            if (null != bottomButtonRoot)
            {
                UIChecker.SetActive(bottomButtonRoot.gameObject, true);
            }

            //battlepass 隐藏在神域里面
            if (null != attrList.m_lstUIButton[7])
            {
                UIChecker.SetActive(attrList.m_lstUIButton[7].gameObject, false);
            }
        }
        else
        {
            //神域bsu需求 如果是新的探索玩家 且入口屏蔽里面屏蔽了排名和公告 则也需要去掉对应的入口对应的按钮
            if (Utils.IsNewTiShen3() && GameManager.gameManager.IsNewCharacter)
            {
                attrList.m_lstUIButton[1].gameObject.SetActive(false);
                attrList.m_lstUIButton[5].gameObject.SetActive(false);
                attrList.m_lstUIButton[6].gameObject.SetActive(false);

                attrList.m_lstUIButton[5].gameObject.SetActive(false);
                attrList.m_lstUIButton[7].gameObject.SetActive(false);
            }
            else //如果是老玩家且入口屏蔽里面移除uibutton屏蔽则将ui显示出来（保险）
            {
                // In every other case, the task, close and notice buttons are explicitly
                // re-enabled so they show whatever state the prefab had. Button 7 is left as it
                // is.
                attrList.m_lstUIButton[1].gameObject.SetActive(true);
                attrList.m_lstUIButton[5].gameObject.SetActive(true);
                attrList.m_lstUIButton[6].gameObject.SetActive(true);
            }
        }
    }

    private void OpenPointAwardBtnClick()
    {
        // The analytics dot is sent before the guards, so blocked clicks are still counted.
        DotUtil.Inst.Dot(11011);
        // A true result from the open-time check ends the click before any sound or window.
        if (XingYuRacingManager.CheckFuncOpenTime(true)) { return; }

        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        UIManager.ShowUI(636);
    }

    private void OpenShopBtnClick()
    {
        if (XingYuRacingManager.CheckFuncOpenTime(true)) { return; }

        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The flag is set before the shop opens so the shop can read it on load.
        GameManager.gameManager.PlayerDataPool.IsShenYuGoToShop = true;

        // The callback runs once window 18 reports back and fires the tab-open event with the
        // arguments 2 and 106.
        UIManager.ShowUI(18, (bool bSucc, object[] param) =>
        {
            //打开兑换积分商城的积分兑换页
            CEventManager.Instance.FireEvent(EEventType.Event_ExShopOpenTab, 2, 106);
        });
    }

    private void OpenTaskBtnClick()
    {
        if (XingYuRacingManager.CheckFuncOpenTime(true)) { return; }

        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        UIManager.ShowUI(634);
    }

    private void OpenRankBtnClick()
    {
        DotUtil.Inst.Dot(11010);
        if (XingYuRacingManager.CheckFuncOpenTime(true)) { return; }

        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        UIManager.ShowUI(635);
    }

    /// <summary>
    /// An enabled privilege with Id 30 fixes the shown rate at 300; otherwise the manager's
    /// MenPiaoRate is shown. For example, an Id 30 entry with Enabled false falls through to
    /// MenPiaoRate.
    /// </summary>
    private void UpdateZhunHuaLv()
    {
        bool bVip = false;
        List<WELTATROPrivilegeUnit> privilegeUnits = GameManager.gameManager.PlayerDataPool.PrivilegeUnitList;
        for (int i = 0; i < privilegeUnits.Count; i++)
        {
            if (privilegeUnits[i].Id == 30 && privilegeUnits[i].Enabled)
            {
                int maxExchangeMenPiao = 300;
                m_ZhuanHuaLv.text = StrDictionary.GetClientDictionaryString(1662802, maxExchangeMenPiao);
                bVip = true;
                break;
            }
        }
        if (!bVip)
        {
            m_ZhuanHuaLv.text = StrDictionary.GetClientDictionaryString(1662802, XingYuRacingManager.MenPiaoRate);
        }
    }

    private void InitInfo()
    {
        // Same rate rule as UpdateZhunHuaLv, repeated so a full data refresh also sets this label.
        bool bVip = false;
        List<WELTATROPrivilegeUnit> privilegeUnits = GameManager.gameManager.PlayerDataPool.PrivilegeUnitList;
        for (int i = 0; i < privilegeUnits.Count; i++)
        {
            if (privilegeUnits[i].Id == 30 && privilegeUnits[i].Enabled)
            {
                int maxExchangeMenPiao = 300;
                m_ZhuanHuaLv.text = StrDictionary.GetClientDictionaryString(1662802, maxExchangeMenPiao);
                bVip = true;
                break;
            }
        }
        if (!bVip)
        {
            m_ZhuanHuaLv.text = StrDictionary.GetClientDictionaryString(1662802, XingYuRacingManager.MenPiaoRate);
        }

        m_RacingProgress.text = StrDictionary.GetClientDictionaryString(1662803, XingYuRacingManager.CurRacingProgress);
        // A rank of zero or below shows a dictionary placeholder string instead of a number.
        if (XingYuRacingManager.CurRacingRank <= 0)
        {
            m_RacingRank.text = StrDictionary.GetClientDictionaryString(1662804, StrDictionary.GetClientDictionaryString(1669185));
        }
        else
        {
            m_RacingRank.text = StrDictionary.GetClientDictionaryString(1662804, XingYuRacingManager.CurRacingRank);
        }

        // Multiplying by 100.0f first makes the division float, so no integer truncation happens.
        // For example, 37 of 120 stars gives 30.8333, shown as "30.83". A group count of zero
        // gives a float infinity or NaN rather than an exception.
        string curProgress = ((100.0f * XingYuRacingManager.SuccessIdCount / XingYuRacingManager.GetStarCountByGroup())).ToString("f2");
        m_XingTuProgress.text = StrDictionary.GetClientDictionaryString(1662805, curProgress);
        if (XingYuRacingManager.CurXingTuRank <= 0)
        {
            m_XingTuRank.text = StrDictionary.GetClientDictionaryString(1662806, StrDictionary.GetClientDictionaryString(1669185));
        }
        else
        {
            m_XingTuRank.text = StrDictionary.GetClientDictionaryString(1662806, XingYuRacingManager.CurXingTuRank);
        }
        m_MenPiao.text = StrDictionary.GetClientDictionaryString(1662807, XingYuRacingManager.MenPiaoNum);
        m_Score.text = StrDictionary.GetClientDictionaryString(1662808, XingYuRacingManager.UserScore);
        if (m_MoYuZhanGong != null)
        {
            m_MoYuZhanGong.text = StrDictionary.GetClientDictionaryString(1662845, GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(84));
        }
        // The counts are passed to the format string in the order of types 6, 5, 4, 3, 2 and then
        // -1.
        int purpleGoldStarNum = XingYuRacingManager.GetSuccessStarNumByType(6); //紫金星星个数
        int goldStarNum = XingYuRacingManager.GetSuccessStarNumByType(5);       //金星星星个数
        int purpleStarNum = XingYuRacingManager.GetSuccessStarNumByType(4);     //紫色星星个数
        int blueStarNum = XingYuRacingManager.GetSuccessStarNumByType(3);       //蓝色星星个数
        int greenStarNum = XingYuRacingManager.GetSuccessStarNumByType(2);      //绿色星星个数
        int otherStarNum = XingYuRacingManager.GetSuccessStarNumByType(-1);     //未知
        m_ZhanLingLabel.text = StrDictionary.GetClientDictionaryString(1662809, purpleGoldStarNum, goldStarNum, purpleStarNum, blueStarNum, greenStarNum, otherStarNum);

        // The date part uses a dictionary-supplied format, and hour and minute are appended with
        // dictionary suffixes. Minutes are not zero-padded, so 9:05 becomes "9" plus suffix plus
        // "5" plus suffix.
        if (m_EndTimeLabel != null)
        {
            ServerConfig cfg = GameManager.gameManager.ServerCfg;
            string strEndTimeDate = cfg.StarCraftEndTime.ToString(StrDictionary.GetClientDictionaryString(60000005)) + cfg.StarCraftEndTime.Hour.ToString() + StrDictionary.GetClientDictionaryString(1662056) + cfg.StarCraftEndTime.Minute.ToString() + StrDictionary.GetClientDictionaryString(1662057);
            m_EndTimeLabel.text = StrDictionary.GetClientDictionaryString(1662967) + strEndTimeDate;
        }

        // The task red point is refreshed on every full data update.
        SetRedPoint();
    }

    public void SetRedPoint()
    {
        m_TaskRedPointObj.SetActive(GameManager.gameManager.PlayerDataPool.ShenYuData.RacingMenPiaoRewardRedPoint());
    }

    private void TipInfoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        string title = StrDictionary.GetClientDictionaryString(1662837);
        // The dictionary text holds literal backslash-n pairs, which are turned into real line
        // breaks for the tip box.
        string text = StrDictionary.GetClientDictionaryString(1662838).Replace("\\n", "\n");
        HelpTipsUI.OpenWaitBox(text, title, NGUIText.Alignment.Left, 0);
        DotUtil.Inst.Dot(11008);
    }

    private void OnGongGaoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // Once the window is shown, the callback fires the diamond-tab event with Notice, so
        // MoYuUILogic.SwitchTab opens the notice page instead of the cached tab.
        UIManager.ShowUI(859, (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, (int)MoYuUILogic.TabType.Notice);
        });
    }

    private void OnZhanLingBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // A true result from IsInOtherWorld stops the window from opening after the click sound.
        if (Utils.IsInOtherWorld(true, 0)) { return; }
        UIManager.ShowUI(1000);
    }

    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Closes this view by the same id that Awake pushed into the UI cache.
        UIManager.CloseUI(872);
    }

    /// <summary>
    /// The mail, bag and money handlers are wired only in the IsNewTiShen layout.
    /// </summary>
    private void MailBtnOnClick()
    {
        UIManager.ShowUI(158);
    }

    private void BagBtnOnClick()
    {
        UIManager.ShowUI(77);
    }

    private void RMBBtnOnClick()
    {
        UIManager.ShowUI(895);
    }
}
