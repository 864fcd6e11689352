/*
 * Lists fixed rewards from the Tab_CommunityBase row with id 3 and shows exactly one of three
 * controls: bind account, claim reward, or an already-claimed marker. Awake loads the row, wires
 * the buttons, calls OnEnable to register for Event_UpdateBindSdkAccountPanel and set the buttons,
 * then builds the reward grid once. Which control shows depends on
 * PlayerPreferenceData.IsSdkAlreadyBind and a mission flag. Claiming sends a CG_Community_Ask, and
 * the buttons change when that update event fires.
 */
using System;
using UnityEngine;
using Games.Item;
using Shark;

public class BindSdkAccountPanel : ComponentBase
{
    private GameObject m_ItemPre;
    private UIGrid m_RewardGrid;
    private UIButton m_BindAccountBtn;
    private UIButton m_GetRewardBtn;
    private GameObject m_AlreadyGetBtn;

    private Tab_CommunityBase m_Data;
    private int m_BitNum;

    private void InitInspector()
    {
        var attributeList = this.GetAttrList();
        var goList = attributeList.m_lstGameObj;
        m_ItemPre = goList[0];
        m_RewardGrid = goList[1].GetComponent<UIGrid>();
        // goList[2] is the already-claimed marker rather than a button; it is only shown or
        // hidden.
        m_AlreadyGetBtn = goList[2];

        m_BindAccountBtn = attributeList.m_lstUIButton[0];
        m_BindAccountBtn.onClick.Add(new EventDelegate(OnBindAccountBtnClick));
        m_GetRewardBtn = attributeList.m_lstUIButton[1];
        m_GetRewardBtn.onClick.Add(new EventDelegate(OnGetRewardBtnClick));
        attributeList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    public override void Awake()
    {
        m_Data = DataInstance<Tab_CommunityBase>.Instance.GetDataById(3);
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(22020);

        InitInspector();
        // Calling OnEnable here registers the handler and sets the buttons before InitPanel builds
        // the grid.
        OnEnable();

        InitPanel();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBindSdkAccountPanel, UpdateBtnsStatus);

        UpdateBtnsStatus();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Unregisters only on destroy, since OnDisable is not overridden, so the handler stays
        // registered while the panel is hidden.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBindSdkAccountPanel, UpdateBtnsStatus);
    }

    public void InitPanel()
    {
        if (m_Data != null)
        {
            for (int i = 0; i < m_Data.ItemIDList.Count; i++)
            {
                // Negative ids mark unused reward slots; ItemNumList is read at the same index, so
                // the two lists must line up.
                if (m_Data.ItemIDList[i] < 0)
                    continue;
                GameObject go = NGUITools.AddChild(m_RewardGrid.gameObject, m_ItemPre);
                CItem item = new CItem();
                item.ItemId = m_Data.ItemIDList[i];
                item.ItemCount = m_Data.ItemNumList[i];
                UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(go);
                itemCtrl.ChangeItem(item, m_BitNum);
                itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }

            // Arranges the children just added into the grid layout.
            m_RewardGrid.Reposition();
        }
    }

    private void UpdateBtnsStatus()
    {
        // Not bound shows only the bind button; bound with the flag unset shows only claim; bound
        // with the flag set shows only the already-claimed marker.
        if (PlayerPreferenceData.IsSdkAlreadyBind)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMF_AlreadyGetBindSdkAccountReward))
            {
                m_BindAccountBtn.gameObject.SetActive(false);
                m_GetRewardBtn.gameObject.SetActive(false);
                m_AlreadyGetBtn.gameObject.SetActive(true);
            }
            else
            {
                m_BindAccountBtn.gameObject.SetActive(false);
                m_GetRewardBtn.gameObject.SetActive(true);
                m_AlreadyGetBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            m_BindAccountBtn.gameObject.SetActive(true);
            m_GetRewardBtn.gameObject.SetActive(false);
            m_AlreadyGetBtn.gameObject.SetActive(false);
        }
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        UIManager.CloseUI(EUIID.BindSdkAccountPanel);
    }

    public void OnBindAccountBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Button state is not changed here; it updates only when the update event fires or
        // OnEnable runs.
        ChanConnector.EnterUserCenter();
    }

    public void OnGetRewardBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        var msg = new CG_Community_Ask();
        msg.Id = m_Data.Id;
        // Sends the same Type 1 request that FBCommunityPanel sends from its reward button; the
        // buttons stay as they are until the update event arrives.
        msg.Type = 1;
        NetworkSystem.Instance.SendMessage(msg);
    }
}
