/*
 * Shows a damage ranking panel. On wake it requests rank list type 60 from the rank manager. When
 * Event_UpdateRankList arrives, RefreshRank keeps only entries of that type, fills one recycled
 * grid row per entry, and fills the player's own row when the player's GUID appears. When
 * Event_UpdateCoinSCDamage fires, UpdateRankList raises the player's cached entry to the pool's
 * CoinSCDamage if that is higher, then reruns RefreshRank on the cached list. Handlers are
 * registered in OnEnable and removed in OnDisable and OnDestroy, and Update drives the boss-death
 * countdown.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Shark;
using DG.Tweening;

public class CoinSceneDamagePanel : ComponentBase
{
    /// <summary>
    /// Boss id used for damage-index lookups and respawn data; while it is negative, UpdateDieLabel
    /// returns before doing anything.
    /// </summary>
    int WorldBossId = -1;

    private UIScrollView m_Scroll;
    private UIGrid m_Grid;
    private GameObject m_Item;

    // 自己排名
    private UILabel UserName;
    private UILabel UserDamage;
    private UILabel UserIndex;
    private UISprite UserIndexSp;
    private GameObject MyAwardSp;

    private GameObject RewardIcon;

    private GameObject DiePanel;
    private UILabel RefreshTime;

    private GameObject DamageRankPanel;
    private GameObject NoDamagePanel;
    private GameObject DisappearPanel;

    /// <summary>
    /// Filtered copy of the last rank list of type 60. RefreshRank rebuilds it, and UpdateRankList
    /// edits it in place before passing it back in.
    /// </summary>
    private List<WELTATRORankUnit> vRankList;
    /// <summary>
    /// Created once in Awake and passed with the grid to HideChildren and GetChild when rows are
    /// hidden and reused.
    /// </summary>
    private GameObject itemRoot01;

    WorldBossData BossData { get { return GameManager.gameManager.PlayerDataPool.WorldBossData; } }

    private Games.LogicObj.Obj_MainPlayer vMainPlayer { get { return Singleton<ObjManager>.Instance.MainPlayer; } }

    /// <summary>
    /// Reset in Awake; UpdateDieLabel does nothing unless this is true.
    /// </summary>
    private bool isDie = false;

    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        // Dictionary text that SetRankItem shows in place of a rank number for sixth place and
        // below.
        m_WeiShangBang = StrDictionary.GetClientDictionaryString(1669185);
        DiePanel = transform.Find("Bg/BossDie").gameObject;
        NoDamagePanel = transform.Find("Bg/NoDamage").gameObject;
        isDie = false;
        DisappearPanel = transform.Find("Bg/BossDisappear").gameObject;

        // Positions in these attribute lists must match the order configured on the prefab; a
        // reordered list binds the wrong objects.
        var attrList = GetAttrList();
        var gameObjectList = attrList.m_lstGameObj;
        var labelList = attrList.m_lstLabel;

        m_Scroll = gameObjectList[0].GetComponent<UIScrollView>();
        m_Grid = gameObjectList[1].GetComponent<UIGrid>();
        m_Item = gameObjectList[2];

        MyAwardSp = gameObjectList[5];

        DamageRankPanel = gameObjectList[6];

        UserName = labelList[0];
        UserDamage = labelList[1];
        UserIndex = labelList[2];
        UserIndexSp = attrList.m_lstSprite[0];

        RefreshTime = labelList[3];

        RefreshTime.gameObject.SetActive(false);

        // The reply comes back through Event_UpdateRankList and is handled by RefreshRank.
        GetRankListMsg();

        // Registers the event handlers now; OnDisable and OnDestroy remove them.
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, List<WELTATRORankUnit>>(EEventType.Event_UpdateRankList, RefreshRank);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_CloseWorldBossRewardIcon, CloseRewardIcon);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCoinSCDamage, UpdateRankList);
    }
        public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, List<WELTATRORankUnit>>(EEventType.Event_UpdateRankList, RefreshRank);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_CloseWorldBossRewardIcon, CloseRewardIcon);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCoinSCDamage, UpdateRankList);
    }
    public override void OnDestroy()
    {
        OnDisable();
    }

    public override void Update()
    {

        UpdateDieLabel();
    }
    void GetRankListMsg()
    {
        // If the rank table has no row 60, no request is sent and the list stays empty.
        Shark.Tab_RankBase vRankData = Shark.DataInstance<Shark.Tab_RankBase>.Instance.GetDataById(60);
        if (vRankData == null)
            return;
        GameManager.gameManager.RankManager.GetRankList(vRankData.ID, 0);
    }


    /// <summary>
    /// Parses the clicked object's name as a damage index and looks up the object id for it in
    /// BossData. A name that is not an integer, a negative id, the player's own id, or a character
    /// not in the scene ends the method without selecting anything; otherwise that character
    /// becomes the target.
    /// </summary>
    public void OnRankUnitBtnClick(GameObject go)
    {
        int DamageIndex = -1;
        if (!int.TryParse(go.name, out DamageIndex))
        {
            return;
        }

        int nObjId = BossData.GetDamageIndexObjId(WorldBossId, DamageIndex);
        if (nObjId < 0)
        {
            return;
        }
        if (nObjId == vMainPlayer.ServerID)
        {
            return;
        }

        Obj_Character fPlayer = Singleton<ObjManager>.Instance.FindObjCharacterInScene(nObjId);
        if (fPlayer == null)
        {
            return;
        }

        vMainPlayer.OnSelectTarget(fPlayer, true);
    }

    /// <summary>
    /// Example: if the cached self entry holds 500 and CoinSCDamage is 800, the entry becomes 800;
    /// at 300 it stays 500. The loop breaks only after an update. An empty or null cache returns
    /// without redrawing.
    /// </summary>
    void UpdateRankList()
    {
        if (vRankList == null || vRankList.Count == 0)
            return;
        for (int i = 0; i < vRankList.Count; ++i)
        {
            if (vRankList[i].Guid == vMainPlayer.GUID)
            {
                if (GameManager.gameManager.PlayerDataPool.CoinSCDamage > vRankList[i].LongParam1)
                {
                    vRankList[i].LongParam1 = GameManager.gameManager.PlayerDataPool.CoinSCDamage;
                    break;
                }

            }
        }
        // RefreshRank assigns a new list to vRankList before it reads vList, so the entries are
        // read from the old list passed in here.
        RefreshRank(60, vRankList);
    }

    void RefreshRank(int nType, List<WELTATRORankUnit> vList)
    {
        // The cache is replaced before the type check, so any type other than 60 leaves it empty.
        vRankList = new List<WELTATRORankUnit>();

        if (nType != 60)
        {
            return;
        }

        for (int i = 0; i < vList.Count; ++i)
        {
            if (vList[i].RankId == nType)
            {
                vRankList.Add(vList[i]);
            }
        }
        int selfNums = 0;
        for (int i = 0; i < vRankList.Count; ++i)
        {
            if (vRankList[i].Guid == vMainPlayer.GUID)
            {
                selfNums++;
            }
        }
        // If the player's GUID appears more than once, one entry is removed from the end of the
        // list, whichever unit it holds.
        if(selfNums>1)
            vRankList.RemoveAt(vRankList.Count - 1);

        // Hides the existing rows so that only the rows fetched in the loop below are shown.
        NGUITools.HideChildren(m_Grid, itemRoot01);

        for (int i = 0; i < vRankList.Count; i++)
        {
            Debug.Log(i.ToString() + "==============" + vRankList[i].LongParam1.ToString());
            GameObject tempObject = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);

            SetRankItem(tempObject, vRankList[i], i);
            // Each row is renamed to its unit's Guid after it is filled.
            tempObject.name = vRankList[i].Guid.ToString();
            if (vRankList[i].Guid == vMainPlayer.GUID)
            {
                // Copies the player's listed damage into the pool and fills the self row with the
                // same index.
                GameManager.gameManager.PlayerDataPool.CoinSCRankDamage = vRankList[i].LongParam1;
                SetSelfItem(vRankList[i], i);
            }
        }

        // The grid is laid out again and the scroll position reset after the rows change.
        m_Grid.Reposition();
        m_Scroll.ResetPosition();
    }

    string m_WeiShangBang = null; 
    /// <summary>
    /// Medal sprite names for indices 0, 1 and 2.
    /// </summary>
    const string FirstSp = "MS_Dm_05";
    const string SecondSp = "MS_Dm_06";
    const string ThirdSp = "MS_Dm_07";

    /// <summary>
    /// Indices 0 to 2 show a medal sprite; any other index shows rankIndex + 1 as text. For
    /// example, index 4 shows "5" and index 7 shows "8", so the switch result is used only for the
    /// medals. The damage shown is the pool's CoinSCDamage clamped at zero, not the entry's
    /// LongParam1; for example, -5 shows 0.
    /// </summary>
    void SetSelfItem(WELTATRORankUnit vSelfUnit, int rankIndex)
    {
        if (vSelfUnit == null)
            return;
        string strMedalSprite = string.Empty;

        switch (rankIndex)
        {
            case -1:
                {
                    strMedalSprite = "-";
                }
                break;
            case 0:
                {
                    strMedalSprite = FirstSp;
                }
                break;
            case 1:
                {
                    strMedalSprite = SecondSp;
                }
                break;
            case 2:
                {
                    strMedalSprite = ThirdSp;
                }
                break;
            case 3:
            case 4:
                {
                    strMedalSprite =  (rankIndex + 1).ToString();
                }
                break;
            default:
                {
                    strMedalSprite = m_WeiShangBang;
                }
                break;
        }

        if (rankIndex >= 0 && rankIndex <= 2)//前三名
        {
            UserIndexSp.gameObject.SetActive(true);
            UserIndex.gameObject.SetActive(false);

            UIManager.SetSprite(UserIndexSp, strMedalSprite);
        }
        else
        {
            UserIndexSp.gameObject.SetActive(false);
            UserIndex.gameObject.SetActive(true);

            UIManager.SetLabel(UserIndex, (rankIndex + 1).ToString());
        }

        UIManager.SetLabel(UserName, vMainPlayer.BaseAttr.RoleName);
        long nValue = GameManager.gameManager.PlayerDataPool.CoinSCDamage > 0 ? GameManager.gameManager.PlayerDataPool.CoinSCDamage : 0;

        UIManager.SetLabel(UserDamage, Utils.GetCombatString(nValue));

    }

    /// <summary>
    /// Fills a row's Name and Damage labels from the unit. Indices 0 to 2 activate the Num sprite
    /// with a medal. Other indices put the switch result into NumLabel: index 3 gives "4", and
    /// index 5 or above gives the m_WeiShangBang text. A missing child is skipped.
    /// </summary>
    void SetRankItem(GameObject vGo, WELTATRORankUnit vUnit, int rankIndex)
    {
        if (vGo == null || vUnit == null) return;
        string strMedalSprite = string.Empty;


        switch (rankIndex)
        {
            case -1:
                {
                    strMedalSprite = "-";
                }
                break;
            case 0:
                {
                    strMedalSprite = FirstSp;
                }
                break;
            case 1:
                {
                    strMedalSprite = SecondSp;
                }
                break;
            case 2:
                {
                    strMedalSprite = ThirdSp;
                }
                break;
            case 3:
            case 4:
                {
                    strMedalSprite =  (rankIndex + 1).ToString();
                }
                break;
            default:
                {
                    strMedalSprite = m_WeiShangBang;
                }
                break;
        }

        Transform child = vGo.transform.Find("Name");
        if (child != null)
        {
            UIManager.SetLabel(child.GetComponent<UILabel>(), vUnit.StrParam1);
        }
        child = vGo.transform.Find("Damage");
        if (child != null)
        {
            UIManager.SetLabel(child.GetComponent<UILabel>(), Utils.GetCombatString(vUnit.LongParam1));
        }

        if (rankIndex >= 0 && rankIndex <= 2)
        {
            child = vGo.transform.Find("Num");
            if (child != null)
            {
                child.gameObject.SetActive(true);
                UIManager.SetSprite(child.GetComponent<UISprite>(), strMedalSprite);
            }
        }
        else
        {
            child = vGo.transform.Find("NumLabel");
            if (child != null)
            {
                child.gameObject.SetActive(true);
                UIManager.SetLabel(child.GetComponent<UILabel>(), strMedalSprite);
            }
        }
    }

    private bool bNeedUpdateTimeLabel = false;

    /// <summary>
    /// Runs only if the flag is set, the boss id is valid, the boss is dead and the death panel is
    /// active.
    /// </summary>
    void UpdateDieLabel()
    {
        if (!bNeedUpdateTimeLabel)
        {
            return;
        }
        if (WorldBossId < 0)
        {
            return;
        }
        if (!isDie)
            return;

        if (DiePanel.gameObject.activeSelf == false)
            return;

        long nRespawnTime = BossData.GetBossRespawnTime(WorldBossId);

        // Example: respawn at 1000 with server time 1005 gives -5, so the death panel is swapped
        // for the no-damage panel and the flag is cleared. The label is still written on this
        // pass.
        if (nRespawnTime - Shark.ServerTimeHelper.CurServerTime < 0)
        {
            bNeedUpdateTimeLabel = false;
            DiePanel.SetActive(false);
            NoDamagePanel.SetActive(true);
        }
        Shark.Tab_WorldBoss vConfig = Shark.DataInstance<Shark.Tab_WorldBoss>.Instance.GetDataById(WorldBossId);
        if (vConfig != null)
        {
            // A Class of 812 gives 8, and with RefreshType 3 the fixed dictionary text replaces
            // the countdown; a missing config row falls back to the countdown.
            if (vConfig.Class / 100 == 8 && vConfig.RefreshType == 3)
            {
                UIManager.SetLabel(RefreshTime, StrDictionary.GetClientDictionaryString(11184));
            }
            else
            {
                UIManager.SetLabel(RefreshTime, UITool.GetLeftTimeString(nRespawnTime));
            }
        }
        else
        {
            UIManager.SetLabel(RefreshTime, UITool.GetLeftTimeString(nRespawnTime));
        }


    }
    /// <summary>
    /// Hides all four state panels.
    /// </summary>
    void ClearAllPanel()
    {
        DamageRankPanel.SetActive(false);
        DiePanel.SetActive(false);
        NoDamagePanel.SetActive(false);
        DisappearPanel.SetActive(false);
    }

    /// <summary>
    /// The event argument sets the icon's visibility directly, so true shows it.
    /// </summary>
    void CloseRewardIcon(bool bShow)
    {
        RewardIcon.SetActive(bShow);
    }
}
