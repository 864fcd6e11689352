/*
 * Shows a community panel fed by the Tab_CommunityBase row with id 1: it lists that row's rewards
 * and moves the player through join, claim and go-now buttons. Two mission flags decide which
 * button shows; joining sets the URL-clicked flag locally, sends a Type 3 request and opens the
 * row's URL. When the panel-seen flag is unset, Awake sets it, fires
 * Event_CheckFBCommunityRedPoint and sends a Type 2 request. Claiming sends a Type 1 request, and
 * the panel redraws on Event_UpdateFBCommunityPanel.
 */
using System;
using UnityEngine;
using Games.Item;
using Shark;

public class FBCommunityPanel : ComponentBase
{
    private GameObject m_ItemPre;
    private UIGrid m_RewardGrid;
    private UIButton m_JoinNowBtn;
    private UIButton m_GetRewardBtn;
    private UIButton m_GoNowBtn;

    private Tab_CommunityBase m_Data;
    private int m_BitNum;

    private void InitInspector()
    {
        var attributeList = this.GetAttrList();
        var goList = attributeList.m_lstGameObj;
        m_ItemPre = goList[0];
        m_RewardGrid = goList[1].GetComponent<UIGrid>();

        m_JoinNowBtn = attributeList.m_lstUIButton[0];
        m_JoinNowBtn.onClick.Add(new EventDelegate(OnJoinNowBtnClick));
        m_GetRewardBtn = attributeList.m_lstUIButton[1];
        m_GetRewardBtn.onClick.Add(new EventDelegate(OnGetRewardBtnClick));
        m_GoNowBtn = attributeList.m_lstUIButton[2];
        m_GoNowBtn.onClick.Add(new EventDelegate(OnGoNowBtnClick));
        attributeList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    public override void Awake()
    {
        m_Data = DataInstance<Tab_CommunityBase>.Instance.GetDataById(1);

        // Runs only while the flag is unset; setting it before firing the event lets red-point
        // checks see the panel as already opened.
        if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMF_AlreadyClickFBCommunityPanel))
        {
            GameManager.gameManager.MissionManager.Missions.SetMissionFlagById(EMissionFlagId.EMF_AlreadyClickFBCommunityPanel, true);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckFBCommunityRedPoint);

            var msg = new CG_Community_Ask();
            msg.Id = m_Data.Id;
            msg.Type = 2;
            NetworkSystem.Instance.SendMessage(msg);
        }

        m_BitNum = Utils.GetBitNumOfItemShowTypeList(22020);

        InitInspector();
        // Registers for Event_UpdateFBCommunityPanel and sets the buttons before the grid is
        // built.
        OnEnable();

        InitPanel();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFBCommunityPanel, UpdateBtnsStatus);

        UpdateBtnsStatus();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFBCommunityPanel, UpdateBtnsStatus);
    }

    public void InitPanel()
    {
        if (m_Data != null)
        {
            // Unlike the bind panel, negative ids are not skipped: every index gets a grid child,
            // with ItemNumList read at the same index.
            for (int i = 0; i < m_Data.ItemIDList.Count; i++)
            {
                GameObject go = NGUITools.AddChild(m_RewardGrid.gameObject, m_ItemPre);
                CItem item = new CItem();
                item.ItemId = m_Data.ItemIDList[i];
                item.ItemCount = m_Data.ItemNumList[i];
                UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(go);
                itemCtrl.ChangeItem(item, m_BitNum);
                itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }

            m_RewardGrid.Reposition();
        }
    }

    private void UpdateBtnsStatus()
    {
        // Not clicked shows only join; clicked with the reward flag unset shows only claim; both
        // set shows only go-now, which just opens the URL again.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMF_AlreadyClickFacebookUrl))
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMF_AlreadyGetFacebookReward))
            {
                m_JoinNowBtn.gameObject.SetActive(false);
                m_GetRewardBtn.gameObject.SetActive(false);
                m_GoNowBtn.gameObject.SetActive(true);
            }
            else
            {
                m_JoinNowBtn.gameObject.SetActive(false);
                m_GetRewardBtn.gameObject.SetActive(true);
                m_GoNowBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            m_JoinNowBtn.gameObject.SetActive(true);
            m_GetRewardBtn.gameObject.SetActive(false);
            m_GoNowBtn.gameObject.SetActive(false);
        }
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        UIManager.CloseUI(EUIID.FBCommunityPanel);
    }

    public void OnJoinNowBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // The flag and the Type 3 request happen only on the first click; later clicks only open
        // the URL.
        if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMF_AlreadyClickFacebookUrl))
        {
            GameManager.gameManager.MissionManager.Missions.SetMissionFlagById(EMissionFlagId.EMF_AlreadyClickFacebookUrl, true);

            var msg = new CG_Community_Ask();
            msg.Id = m_Data.Id;
            msg.Type = 3;
            NetworkSystem.Instance.SendMessage(msg);
        }

        OpenURL();

        // Refreshes here because the flag was just set locally, so the claim button appears
        // without waiting for the server event; the fired event lets red-point listeners check
        // again.
        UpdateBtnsStatus();
        CEventManager.Instance.FireEvent(EEventType.Event_CheckFBCommunityRedPoint);
    }

    public void OnGetRewardBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        var msg = new CG_Community_Ask();
        msg.Id = m_Data.Id;
        msg.Type = 1;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnGoNowBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        OpenURL();
    }

    /// <summary>
    /// Falls back to a fixed address when the table row is missing; otherwise opens the row's Url.
    /// </summary>
    private void OpenURL()
    {
        if (m_Data == null)
        {
            Application.OpenURL("https://community.example/game");
            return;
        }
        Application.OpenURL(m_Data.Url);
    }
}
