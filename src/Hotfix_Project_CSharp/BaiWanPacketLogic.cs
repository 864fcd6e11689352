/*
 * Drives one reward item in the left grid: IniteItem stores the table row and writes the amount
 * and threshold labels, then UpdateBtnState picks one of three looks. A claimable row shows the
 * red point and open button, a claimed row switches to the hongbao_2 background and hides the
 * threshold label, and any other row shows the mask. The look is re-evaluated on each
 * Event_BaiWanHaoLiBtnUpdate, and the open button sends a claim request carrying the row Id.
 */
using UnityEngine;
using SharkCommonConfig;
using Shark;

public class BaiWanPacketLogic : ComponentBase
{
    UILabel m_CountLabel;

    GameObject m_Mash;
    UILabel m_LevelLabel;
    UIButton m_OpenBtn;

    UISprite m_Bg;

    GameObject m_RedPoint;

    /// <summary>
    /// Row shown by this item; while it is null, IsCanGet and HasGot return false.
    /// </summary>
    Tab_BaiWanHaoLi vCurTab;

    public override void Awake()
    {
        InitAttr();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_BaiWanHaoLiBtnUpdate, UpdateBtnState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BaiWanHaoLiBtnUpdate, UpdateBtnState);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void InitAttr()
    {
        var _info = GetAttrList();
        m_CountLabel = _info.m_lstGameObj[0].GetComponent<UILabel>();
        m_Mash = _info.m_lstGameObj[1];
        m_LevelLabel = _info.m_lstGameObj[2].GetComponent<UILabel>();
        m_OpenBtn = _info.m_lstGameObj[3].GetComponent<UIButton>();
        m_Bg = _info.m_lstGameObj[4].GetComponent<UISprite>();
        m_RedPoint = _info.m_lstGameObj[5];

        m_OpenBtn.onClick.Add(new EventDelegate(OpenBtnOnClick));
    }

    public void IniteItem(Tab_BaiWanHaoLi vTab)
    {
        if (vTab == null)
        {
            return;
        }
        vCurTab = vTab;
        m_CountLabel.text = StrDictionary.GetClientDictionaryString(30001216, vTab.RewardShowItemId);
        int tempId = -1;
        // Type 1 rows use the level wording and type 2 rows the login-day wording; tempId stays -1
        // for other types.
        if (vTab.type == 1)
        {
            tempId = 30001214;
        }
        else if (vTab.type == 2)
        {
            tempId = 30001215;
        }
        m_LevelLabel.text = StrDictionary.GetClientDictionaryString(tempId, vTab.charLv);

        UpdateBtnState();
    }

    void UpdateBtnState()
    {
        // Resets every element to the default look first, so nothing from a previous state stays
        // visible.
        m_Mash.gameObject.SetActive(false);
        m_Bg.spriteName = "hongbao_1";
        m_OpenBtn.gameObject.SetActive(false);
        m_LevelLabel.gameObject.SetActive(true);
        m_RedPoint.SetActive(false);
        // Claimable takes precedence over claimed and locked; IsCanGet already excludes claimed
        // rows.
        if (IsCanGet())
        {
            m_RedPoint.SetActive(true);
            m_OpenBtn.gameObject.SetActive(true);
        }
        else if (HasGot() == true)
        {
            m_Bg.spriteName = "hongbao_2";
            m_LevelLabel.gameObject.SetActive(false);
        }
        else
        {
            m_Mash.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same rule as SerRedPoint in BaiWanHaoLiMainPanel: threshold reached and not claimed, e.g. a
    /// type 1 row with charLv 30 is claimable at level 30 or above; other types are never
    /// claimable.
    /// </summary>
    public bool IsCanGet()
    {
        if (vCurTab == null)
        {
            return false;
        }
        if (vCurTab.type == 1)
        {
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= vCurTab.charLv && HasGot() == false)
            {
                return true;
            }
        }
        else if (vCurTab.type == 2)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_TotalLoginDays) >= vCurTab.charLv && HasGot() == false)
            {
                return true;
            }
        }

        return false;
    }

    bool HasGot()
    {
        if (vCurTab == null)
        {
            return false;
        }

        return GameManager.gameManager.PlayerDataPool.BaiWanHaoLiRewardList.Contains(vCurTab.Id);
    }

    void OpenBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_BTN_ON_CLICK);
        var msg = new CG_GetBaiWanHaoLiReward_Ask();
        // The button is only shown while IsCanGet is true, which requires vCurTab to be set.
        msg.RewardIndex = vCurTab.Id;
        NetWorkHelper.Instance.SendMessage(msg);
    }
}
