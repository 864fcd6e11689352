/*
 * Drives the main player's equipment screen: a ring of equipment slot controls around a 3D model
 * of the player drawn to a render texture, a grid of purchase slots, and a four-suit SiXiang
 * panel. SetAttributes wires the slots from the attribute list and then builds the grid and the
 * SiXiang panel. OnEnable resets to the equipment view and may create the model, and the handlers
 * added in RegisterEvent repaint slots and model as data changes. The same slots serve two modes:
 * Type_Equip shows the worn pack, and Type_Fav shows the current favourite suit with gaps filled
 * from CollectionSuitEquipList[0]. m_ShowEquipType and m_BitNum carry the current mode into every
 * repaint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Games.Animation_Modle;
using Games.Effect;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Games.ModuleBridge;
using Shark;
using UnityEngine;

public class MainPlayerShowRoot : ComponentBase
{
    /// <summary>
    /// Read through on every access rather than cached, so it always reflects the main player
    /// ObjManager holds at that moment; CreatFakeObject reads MenPai from it.
    /// </summary>
    private Obj_MainPlayer m_ObjMP
    {
        get
        {
            return Singleton<ObjManager>.Instance.MainPlayer;
        }
    }
    /// <summary>
    /// Read through on every access; InitSiXiang, UpdateSX and UpdateWearBtnState compare its
    /// SXActivityID with the local selection m_SXSeletIndex.
    /// </summary>
    private SiXiangData SXData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.SiXiangData;
        }
    }
    /// <summary>
    /// Slot controls filled from m_AttrList.m_lstGameObj indices 0 to 11 in SetAttributes; every
    /// one except this wing slot is also registered in m_EquipDic under its equipment point.
    /// </summary>
    private UIItemCtrl m_ItemCtrlWing;
    private UIItemCtrl m_PlayerBelt;
    private UIItemCtrl m_PlayerGlove;
    private UIItemCtrl m_PlayerShoe;
    private UIItemCtrl m_PlayerMainWeapon;
    private UIItemCtrl m_ViWeapon;
    private UIItemCtrl m_Shouhu;
    private UIItemCtrl m_PlayerHutui;
    private UIItemCtrl m_PlayerNecklace;
    private UIItemCtrl m_PlayerRing1;
    private UIItemCtrl m_PlayerRing2;
    private UIItemCtrl m_PlayerCloth;
    /// <summary>
    /// Same object as m_TexFakeObj below; SetAttributes points that texture at the fake-object
    /// camera's target texture.
    /// </summary>
    private GameObject m_FakeObjectTexture;
    /// <summary>
    /// Its text decides which model id formula CreatFakeObject uses: the value "1" selects the
    /// second formula.
    /// </summary>
    private UILabel m_IsTitlePanel;
    //副武器特效
    private Transform m_ViWeaponRoot;
    private Transform m_ShouhuRoot;
    private Transform m_PlayerHutuiRoot;
    private Transform m_PlayerNecklaceRoot;
    private Transform m_PlayerRing1Root;
    private Transform m_PlayerRing2Root;
    private Transform m_PlayerClothRoot;

    private const char backlash_flag = '/';

    /// <summary>
    /// Null until CreatFakeObject runs. UpdateAnima skips while it is null, but UpdateStarEffect
    /// and ChangeFakeObject use it directly, so they expect it to exist.
    /// </summary>
    private FakeObject m_FakeObject;
    private UITexture m_TexFakeObj;

    /// <summary>
    /// Star count last applied to the model. RefreshFake and UpdateStarEffect set it, and
    /// UpdateStarEffect passes it to ChangeStarCount as the old count.
    /// </summary>
    private int nOldStarNum;

    /// <summary>
    /// Display value from Utils.GetBitNumOfItemShowTypeList, passed to ChangeItem on every repaint.
    /// SetQuickChangePanel recomputes it on each mode switch, so slots repaint with the value for
    /// the current mode.
    /// </summary>
    private int m_BitNum;
    private AttributeList m_AttrList;
    private GameObject m_LeftTweenRoot;
    private UIButton m_AddConPurchase;
    private GameObject m_EquipGrid;
    private UIButton m_SXWearBtn;
    private GameObject m_SiXiangLeftObj;
    /// <summary>
    /// The six SiXiang slots, keyed by the equipment points that InitSiXiang assigns to them.
    /// </summary>
    private Dictionary<EEquipPoint, UIItemCtrl> m_SiXiangEquipDic;
    private QuickChangeEquipPanel m_ChangeEquipLogic;
    /// <summary>
    /// Eleven main slots keyed by equipment point. SetAttributes and ClearPlayerEquipment walk it
    /// by casting 0..Count-1 to EEquipPoint, so each of those values must be a key; otherwise the
    /// indexer throws KeyNotFoundException.
    /// </summary>
    private Dictionary<EEquipPoint, UIItemCtrl> m_EquipDic;
    private UIAtlas m_RoleAtlas;
    /// <summary>
    /// Set by OnReUse and cleared by OnRecle, so a repeated call to either one returns early.
    /// </summary>
    private bool IsActive;
    /// <summary>
    /// The suit shown in the SiXiang panel. It can differ from SXData.SXActivityID, which is the
    /// active suit, and SXWearBtnOnClick sends it as the index to activate.
    /// </summary>
    private int m_SXSeletIndex;
    /// <summary>
    /// Set by the quick-change handlers. OnDestroy then applies the star-count change to the real
    /// main player and clears the flag.
    /// </summary>
    private bool isQuickChangeEquip;

    /// <summary>
    /// Builds or refreshes all bindings through SetAttributes.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
    }

    /// <summary>
    /// Order matters: Awake (SetAttributes) must run before OnEnable, because OnEnable calls
    /// SetQuickChangePanel, which uses m_ChangeEquipLogic and m_EquipDic without null checks.
    /// Events are registered last, once the slots exist.
    /// </summary>
    public override void OnReUse()
    {

        if (IsActive)
        {
            return;
        }
        base.OnReUse();
        Awake();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
        RegisterEvent();
        IsActive = true;
    }

    /// <summary>
    /// Tears down through OnDestroy, which unregisters events and hides the model, then stops the
    /// update timer.
    /// </summary>
    public override void OnRecle()
    {
        if (!IsActive)
        {
            return;
        }

        base.OnRecle();
        OnDestroy();
        TimerManager.Inst.RemoveUpdateTimer(UpdateTimerType.OneThousand, this);
        UnRegisterEvent();
        IsActive = false;
    }

    /// <summary>
    /// Model rotation saved by ChangeFakeObject before a weapon or clothes swap and restored by
    /// ShowFakeObject, so the player's manual rotation survives the rebuild.
    /// </summary>
    private Quaternion m_Qua = Quaternion.identity;

    /// <summary>
    /// Counts Update calls, not seconds; UpdateAnima resets it after 15.
    /// </summary>
    private float AnimaTime = 0;
    private AnimationLogic AnimaLogic = null;

    /// <summary>
    /// The lookup and dictionary build run only while base.IsInited is false. The render-texture
    /// binding, InitEquipGrid and InitSiXiang run on every call, so the grid and SiXiang panel are
    /// rebuilt on each reuse.
    /// </summary>
    public void SetAttributes()
    {
        if (!base.IsInited)
        {
            m_EquipDic = new Dictionary<EEquipPoint, UIItemCtrl>();
            m_FakeObjectTexture = transform.Find("PlayerRenderTexture/PlayerTexture").gameObject;
            m_TexFakeObj = transform.Find("PlayerRenderTexture/PlayerTexture").gameObject.GetComponent<UITexture>();
            m_AttrList = GetAttrList();

            // Fixed index layout of m_lstGameObj: 0-11 slots, 12 quick-change panel, 13 tween
            // root, 14 role atlas, 16 purchase grid, 17 SiXiang panel, 18 wear button. The prefab
            // must keep this order.
            m_ItemCtrlWing = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[0], true);
            m_PlayerBelt = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[1], true);
            m_PlayerGlove = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[2], true);
            m_PlayerShoe = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[3], true);
            m_PlayerMainWeapon = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[4], true);
            m_ViWeapon = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[5], true);
            m_Shouhu = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[6], true);
            m_PlayerHutui = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[7], true);
            m_PlayerNecklace = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[8], true);
            m_PlayerRing1 = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[9], true);
            m_PlayerRing2 = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[10], true);
            m_PlayerCloth = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[11], true);

            m_RoleAtlas = m_AttrList.m_lstGameObj[14].GetComponent<UIAtlas>();
            m_EquipGrid = m_AttrList.m_lstGameObj[16];

            m_SiXiangLeftObj = m_AttrList.m_lstGameObj[17];

            m_SXWearBtn = m_AttrList.m_lstGameObj[18].GetComponent<UIButton>();
            m_SXWearBtn.onClick.Add(new EventDelegate(SXWearBtnOnClick));
            // Must be bound before OnEnable, because SetQuickChangePanel calls
            // UpdateQuickChangeEquipView on it unguarded.
            m_ChangeEquipLogic = CheckAndAddComp<QuickChangeEquipPanel>(m_AttrList.m_lstGameObj[12], true);
            m_LeftTweenRoot = m_AttrList.m_lstGameObj[13];
            m_IsTitlePanel = m_AttrList.m_lstLabel[0];
            // Starts in equipment mode; SetQuickChangePanel replaces this value when the mode
            // changes.
            m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)UIShowType.EquipmentInfo);
            m_EquipDic.Add(EEquipPoint.EEquip_Weapon, m_PlayerMainWeapon);
            m_EquipDic.Add(EEquipPoint.EEquip_Clothes, m_PlayerCloth);
            m_EquipDic.Add(EEquipPoint.EEquip_Necklace, m_PlayerNecklace);
            m_EquipDic.Add(EEquipPoint.EEquip_ViceWeapon, m_ViWeapon);
            m_EquipDic.Add(EEquipPoint.EEquip_Glove, m_PlayerGlove);
            m_EquipDic.Add(EEquipPoint.EEquip_HuTui, m_PlayerHutui);
            m_EquipDic.Add(EEquipPoint.EEquip_YaoDai, m_PlayerBelt);
            m_EquipDic.Add(EEquipPoint.EEquip_Shoe, m_PlayerShoe);
            m_EquipDic.Add(EEquipPoint.EEquip_JieZhiFrist, m_PlayerRing1);
            m_EquipDic.Add(EEquipPoint.EEquip_JieZhiSec, m_PlayerRing2);
            m_EquipDic.Add(EEquipPoint.EEquip_ShouHu, m_Shouhu);

            int packTag = 0;
            // Empties every main slot and hooks its click. Indices 8 and 9 both get packTag 8 and
            // the NotExitsEquipShowAdd look; every other slot uses its own index as packTag. For
            // example, i = 9 gives packTag 8, and i = 10 gives packTag 10.
            for (int i = 0; i < m_EquipDic.Count; i++)
            {
                EEquipPoint key = (EEquipPoint)i;
                packTag = i;
                if (i == 8 || i == 9)
                {
                    packTag = 8;
                    m_EquipDic[key].NotExitsEquipShowAdd();
                }
                m_EquipDic[key].SetRolaAtlas(m_RoleAtlas);
                m_EquipDic[key].ChangeItem(null, m_BitNum, packTag);
                // key is declared inside the loop, so each lambda captures its own value, and each
                // slot routes its click to OnEquipItemClick with its own GameObject.
                m_EquipDic[key].SetButtonClick(new EventDelegate(() =>
                {
                    OnEquipItemClick(m_EquipDic[key].gameObject);
                }));
            }
        }

        // Shows the offscreen fake-object camera output in the UI texture. This happens only when
        // the scene has a FakeObjRoot with a Camera; otherwise the texture is left unchanged.
        if (GameManager.gameManager.ActiveScene.FakeObjRoot != null && GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>() != null)
        {
            m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        }

        InitEquipGrid();
        InitSiXiang();
    }

    public void SetShowHuState(bool isShow)
    {
        m_Shouhu.gameObject.SetActive(isShow);
    }

    public void SetEquipGridActivity(bool isShow)
    {
        m_EquipGrid.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Fills each purchase-grid child with the item from its gift-bag group and wires its empty
    /// button to the purchase UI. It runs again on Event_ConPurchaseUIUpdate.
    /// </summary>
    private void InitEquipGrid()
    {
        // When this check returns true, the grid is left exactly as it was, including any previous
        // click handlers.
        if (Utils.IsFuncTmpClose())
        {
            return;
        }

        for (int i = 0; i < m_EquipGrid.transform.childCount; i++)
        {
            bool hasBuyLast = false;
            // Renames each child to its index and parses that name back, so TabType = 11 + index:
            // child 0 gives 11, and child 3 gives 14.
            m_EquipGrid.transform.GetChild(i).name = i.ToString();
            UIItemCtrl equipSlot = CheckAndAddComp<UIItemCtrl>(m_EquipGrid.transform.GetChild(i).transform.Find("SquareItemBig")?.gameObject, true);
            UIButton EmptyBtn = m_EquipGrid.transform.GetChild(i).transform.Find("Empty")?.GetComponent<UIButton>();

            int TabType = 11 + int.Parse(m_EquipGrid.transform.GetChild(i).name);
            CItem newCItem = new CItem();
            // A result of -1 means no entry in the group has reached its buy limit, so the slot is
            // cleared. The second call gives the same result and sets hasBuyLast again.
            if (GetTabSquID(TabType, out hasBuyLast) != -1)
            {
                newCItem.ItemId = GetTabSquID(TabType, out hasBuyLast);
                equipSlot.ChangeItem(newCItem, m_BitNum);
            }
            else
            {
                equipSlot.ChangeItem(null, m_BitNum);
            }
            // Cleared first because this method runs again on each purchase update; without this,
            // click handlers would pile up.
            EmptyBtn.onClick.Clear();
            // The sprite's TweenAlpha target drops to 0 once the group's last entry is bought out,
            // and stays 1 otherwise.
            if (hasBuyLast)
            {
                EmptyBtn.transform.Find("Sprite").GetComponent<TweenAlpha>().to = 0;
            }
            else
            {
                EmptyBtn.transform.Find("Sprite").GetComponent<TweenAlpha>().to = 1;
            }

            UIManager.AddCacheUIInfoToUI(876, 0);
            // TabType is declared inside the loop, so each button opens the purchase UI for its
            // own group.
            EmptyBtn.onClick.Add(new EventDelegate(() =>
            {
                Utils.GoToConPurchaseUI(TabType);
            }));
        }
    }

    /// <summary>
    /// Groups Tab_ContinuousGiftBags rows by Id / 100 == tabId; for example, Id 1103 belongs to tab
    /// 11. It returns the ImportantItemId of the last row in table order whose RMB entry can no
    /// longer be bought. hasBuyLast is true only when that row is the last one in the group. It
    /// returns -1 when no row qualifies, or when the group is empty.
    /// </summary>
    private int GetTabSquID(int tabId, out bool hasBuyLast)
    {
        hasBuyLast = false;
        Tab_ContinuousGiftBags resTab = null;
        List<Tab_ContinuousGiftBags> sameList = new List<Tab_ContinuousGiftBags>();
        List<Tab_ContinuousGiftBags> TabLists = DataInstance<Tab_ContinuousGiftBags>.Instance.ListData;
        for (int i = 0; i < TabLists.Count; i++)
        {
            if (TabLists[i].Id / 100 == tabId)
            {
                sameList.Add(TabLists[i]);
            }
        }

        for (int i = 0; i < sameList.Count; i++)
        {
            // The scan does not stop early, so a later bought-out row overrides an earlier one.
            if (!CanBuyItemByRefresh(sameList[i].RMBID))
            {
                resTab = sameList[i];
            }
        }
        if (resTab != null)
        {
            if (resTab == sameList[sameList.Count - 1])
            {
                hasBuyLast = true;
            }
            return resTab.ImportantItemId;
        }
        else
        {
            return -1;
        }
    }
    /// <summary>
    /// Returns false when the Tab_RMB row is missing, when a limited refresh type has a negative
    /// MDId, or when the stored count has reached LimitValue. It returns true in every other case,
    /// including refresh types -1, 0 and any unlisted value.
    /// </summary>
    private bool CanBuyItemByRefresh(int vCurRMBID)
    {
        Tab_RMB curTab = DataInstance<Tab_RMB>.Instance.GetDataById(vCurRMBID);
        if (curTab == null)
        {
            return false;
        }
        if (curTab == null)
        {
            return false;
        }
        bool bResult = true;
        int iMissionData = -1;
        // For types 1 to 3 the mission value is split by decimal place: value / 100 is compared
        // with the refresh time returned for value / 1000, and value % 100 is the count. For
        // example, 1234567 compares 12345 with the result for 1234, and uses 67 as the count.
        switch (curTab.RefreshType)
        {
            case 1:
                {
                    if (curTab.MDId < 0)
                    {
                        bResult = false;
                        break;
                    }
                    iMissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)curTab.MDId);

                    int refresh_time = TimeCheckHelp.CheckRefreshTime(iMissionData / 1000, ERefreshType.Daily);
                    // If the stored period does not equal the current refresh time, the count is
                    // ignored and the item counts as buyable.
                    if (iMissionData / 100 == refresh_time)
                    {
                        if (iMissionData % 100 >= curTab.LimitValue)
                        {
                            bResult = false;
                        }
                    }
                    break;
                }
            case 2:
                {
                    if (curTab.MDId < 0)
                    {
                        bResult = false;
                        break;
                    }
                    iMissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)curTab.MDId);
                    int refresh_time = TimeCheckHelp.CheckRefreshTime(iMissionData / 1000, ERefreshType.Weekly);
                    if (iMissionData / 100 == refresh_time)
                    {
                        if (iMissionData % 100 >= curTab.LimitValue)
                        {
                            bResult = false;
                        }
                    }
                    break;
                }
            case 3:
                {
                    if (curTab.MDId < 0)
                    {
                        bResult = false;
                        break;
                    }
                    iMissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)curTab.MDId);
                    int refresh_time = TimeCheckHelp.CheckRefreshTime(iMissionData / 1000, ERefreshType.Month);
                    if (iMissionData / 100 == refresh_time)
                    {
                        if (iMissionData % 100 >= curTab.LimitValue)
                        {
                            bResult = false;
                        }
                    }
                    break;
                }
            // Types 4 and 5 use the whole mission value as the count, with no period check.
            case 4:
            case 5:
                {
                    if (curTab.MDId < 0)
                    {
                        bResult = false;
                        break;
                    }
                    iMissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)curTab.MDId);
                    if (iMissionData >= curTab.LimitValue)
                    {
                        bResult = false;
                    }
                    break;
                }
            case -1:
                {
                    break;
                }
            case 0:
                {
                    break;
                }
        }

        return bResult;
    }

    /// <summary>
    /// Hiding or showing the SiXiang panel always hides the guardian slot as well.
    /// </summary>
    public void SetSiXiangState(bool isShow)
    {
        m_SiXiangLeftObj.gameObject.SetActive(isShow);
        SetShowHuState(false);
    }
    /// <summary>
    /// Toggles the main equipment column by path; if the path is missing, nothing happens.
    /// </summary>
    public void SetLeftEquipsState(bool isShow)
    {
        transform.Find("Player/Container/PlayerEquipments")?.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Builds the SiXiang panel. The six left children become slots in a fixed point order. Right
    /// children 1 to 4 become suit buttons stored at index i - 1. It finishes by painting the
    /// selected suit. It starts with the selection equal to the active suit.
    /// </summary>
    private void InitSiXiang()
    {
        m_SXSeletIndex = SXData.SXActivityID;
        m_SiXiangEquipDic = new Dictionary<EEquipPoint, UIItemCtrl>();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)UIShowType.EquipmentInfo);
        Transform LeftEquipmentsBg = m_SiXiangLeftObj.transform.Find("LeftEquipmentsBg");
        // The left background needs at least six children, because indices 0 to 5 are read below.
        UIItemCtrl[] LeftEquipments = new UIItemCtrl[LeftEquipmentsBg.childCount];
        if (LeftEquipmentsBg != null)
        {
            for (int i = 0; i < LeftEquipmentsBg.childCount; i++)
            {
                LeftEquipments[i] = CheckAndAddComp<UIItemCtrl>(LeftEquipmentsBg.GetChild(i).transform.Find("SquareItemBig")?.gameObject, true);
            }
        }
        // Child order matters: child 0 is the shoe slot, 1 HuTui, 2 YaoDai, 3 clothes, 4 glove and
        // 5 weapon.
        m_SiXiangEquipDic.Add(EEquipPoint.EEquip_Shoe, LeftEquipments[0]);
        m_SiXiangEquipDic.Add(EEquipPoint.EEquip_HuTui, LeftEquipments[1]);
        m_SiXiangEquipDic.Add(EEquipPoint.EEquip_YaoDai, LeftEquipments[2]);
        m_SiXiangEquipDic.Add(EEquipPoint.EEquip_Clothes, LeftEquipments[3]);
        m_SiXiangEquipDic.Add(EEquipPoint.EEquip_Glove, LeftEquipments[4]);
        m_SiXiangEquipDic.Add(EEquipPoint.EEquip_Weapon, LeftEquipments[5]);

        int i1 = 0;
        foreach (KeyValuePair<EEquipPoint, UIItemCtrl> kvp in m_SiXiangEquipDic)
        {
            EEquipPoint key = kvp.Key;
            i1 = (int)key;
            m_SiXiangEquipDic[key].SetRolaAtlas(m_RoleAtlas);
            // The point's numeric value serves as the empty-slot packTag here.
            m_SiXiangEquipDic[key].ChangeItem(null, m_BitNum, i1);
            // key is a fresh variable per iteration, so each lambda targets its own slot.
            m_SiXiangEquipDic[key].SetButtonClick(new EventDelegate(() =>
            {
                OnEquipItemClick(m_SiXiangEquipDic[key].gameObject);
            }));
        }

        Transform RightEquipmentsBg = m_SiXiangLeftObj.transform.Find("RightEquipmentsBg");
        if (RightEquipmentsBg != null)
        {
            Tab_TitleBase tabData = null;
            string lastEffectName = "";
            for (int i = 0; i < RightEquipmentsBg.childCount; i++)
            {
                // Child 0 is skipped. Buttons 1 to 4 map to array slots 0 to 3, so m_SXSuitBtn and
                // m_SXSuitTipArr, each four long, limit this to five children.
                if (i == 0)
                {
                    continue;
                }
                UIButton btn = RightEquipmentsBg.GetChild(i).GetComponent<UIButton>();
                GameObject tip = RightEquipmentsBg.GetChild(i).transform.Find("Tip")?.gameObject;
                if (tip != null)
                {
                    m_SXSuitTipArr[i - 1] = tip;
                } 
                // The Tab_TitleBase row is looked up by child index i, not by i - 1.
                tabData = DataInstance<Tab_TitleBase>.Instance.GetDataById(i);
                if (tabData != null)
                {
                    UISprite icon = RightEquipmentsBg.GetChild(i).transform.Find("Sprite")?.GetComponent<UISprite>();
                    Transform effect = RightEquipmentsBg.GetChild(i).transform.Find("EffectPoint/kongzhi/frames");
                    RightEquipmentsBg.GetChild(i).transform.Find("label").GetComponent<UILabel>().text = tabData.Name;
                    // The effect animation prefix is reassigned only when it differs from the last
                    // name set in this loop.
                    if (tabData.AtlasId != -1 && !string.IsNullOrEmpty(tabData.EffectName) && effect != null)
                    {
                        if (lastEffectName != tabData.EffectName)
                        {
                            var spriteAni = effect.GetComponent<UISpriteAnimation>();
                            spriteAni.namePrefix = tabData.EffectName;
                            lastEffectName = tabData.EffectName;
                        }
                    }
                      if (!string.IsNullOrEmpty(tabData.Icon))
                    {
                        icon.spriteName = tabData.Icon;
                    }
                    // The suit at i - 1 that equals the active suit shows its effect instead of
                    // its icon; every other suit shows its icon.
                    icon.gameObject.SetActive(SXData.SXActivityID != i - 1);
                    effect.gameObject.SetActive(SXData.SXActivityID == i - 1);
                }
                m_SXSuitBtn[i - 1] = btn;
                btn.onClick.Clear();
                // The button's GameObject name, not the loop index, picks the suit. A name that
                // does not parse as an int leaves the selection unchanged.
                btn.onClick.Add(new EventDelegate(() =>
                {
                    int index = -1;
                    if (!int.TryParse(btn.gameObject.name, out index))
                    {
                        return;
                    }
                    m_SXSeletIndex = index;
                    UpdateSX();
                }));
            }
        }

        UpdateSX();
    }

    /// <summary>
    /// Only sends the request. The button and tips refresh later, when Event_UpdateSXSuitID
    /// triggers UpdateWearBtnState.
    /// </summary>
    private void SXWearBtnOnClick()
    {
        CG_SiXiangEquipEnable_Req req = new CG_SiXiangEquipEnable_Req();
        req.Index = m_SXSeletIndex;
        NetWorkHelper.Instance.SendMessage(req);
    }



    /// <summary>
    /// The wear button is visible only while the selected suit differs from the active one. The tip
    /// marks the active suit, and the effect (instead of the icon) marks the selected suit.
    /// </summary>
    private void UpdateWearBtnState()
    {
        m_SXWearBtn.gameObject.SetActive(m_SXSeletIndex != SXData.SXActivityID);
        for (int i = 0; i < m_SXSuitTipArr.Length; i++)
        {
            m_SXSuitTipArr[i].gameObject.SetActive(SXData.SXActivityID == i);
        }
        for (int i = 0; i < m_SXSuitBtn.Length; i++)
        {
            Transform effect = m_SXSuitBtn[i].transform.Find("EffectPoint/kongzhi/frames");
            Transform icon = m_SXSuitBtn[i].transform.Find("Sprite");
            effect.gameObject.SetActive(m_SXSeletIndex == i);
            icon.gameObject.SetActive(m_SXSeletIndex != i);
        }
    }

    /// <summary>
    /// Four entries each, created by field initializers before any method runs, so InitSiXiang can
    /// fill them by index.
    /// </summary>
    private UIButton[] m_SXSuitBtn = new UIButton[4];
    private GameObject[] m_SXSuitTipArr = new GameObject[4];
    /// <summary>
    /// Repaints the six SiXiang slots for m_SXSeletIndex. It does nothing while SXEquipDic is null
    /// or empty.
    /// </summary>
    private void UpdateSX()
    {
        if (SXData.SXEquipDic == null || SXData.SXEquipDic.Count == 0)
        {
            return;
        }
        int activeIndex = SXData.SXActivityID;
        // The selected index must exist in SXEquipDic.
        List<WELTATROEquipItem> datas = SXData.SXEquipDic[m_SXSeletIndex];
        // All six slots are cleared first, so points with no item in the selected suit end up
        // empty.
        foreach (KeyValuePair<EEquipPoint, UIItemCtrl> kvp in m_SiXiangEquipDic)
        {
            EEquipPoint key = kvp.Key;
            m_SiXiangEquipDic[key].ChangeItem(null, m_BitNum, (int)key);
        }
        for (int i = 0; i < datas.Count; i++)
        {
            CItem item = new CItem(datas[i]);
            item.StartCount = SXData.GetSXItemStarCount(item.ItemId);
            // GetEquipPos must return one of the six keys of m_SiXiangEquipDic, or the indexer
            // throws.
            EEquipPoint point = SXData.GetEquipPos(datas[i].ItemId);
            m_SiXiangEquipDic[point].ChangeItem(item, m_BitNum);
        }

        UpdateWearBtnState();
    }

    public override void Update()
    {
        UpdateAnima();
    }
    /// <summary>
    /// Every 15th Update call with a model present plays a random idle animation. AnimaLogic is
    /// captured once, the first time the model exposes it.
    /// </summary>
    private void UpdateAnima()
    {
        if (m_FakeObject == null) return;
        AnimaTime += 1;
        if (AnimaTime < 15)
        {
            return;
        }
        AnimaTime = 0.0f;
        if (AnimaLogic == null && m_FakeObject.ObjAnim != null && m_FakeObject.ObjAnim.AnimLogic != null)
        {
            AnimaLogic = m_FakeObject.ObjAnim.AnimLogic;
        }
        if (AnimaLogic != null)
        {
            int framid = GetRandomLeisureId();
            m_FakeObject.PlayAnim(framid);
        }
    }
    /// <summary>
    /// A RandomHelper result of 1 maps to animation id 32; any other result maps to 4.
    /// </summary>
    private int GetRandomLeisureId()
    {
        int iResult = RandomHelper.Instance.Range(0, 2);
        if (iResult == 1)
        {
            iResult = 32;
        }
        else
        {
            iResult = 4;
        }
        return iResult;
    }

    /// <summary>
    /// Each registration here has a matching removal in UnRegisterEvent; both must change together,
    /// or handlers will stay attached after recycling.
    /// </summary>
    private void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateQuickChangeEquip, UpdateQuickChangeEquip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateUnlockQuickChangeEquip, UpdateUnlockQuickChangeEquip);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateCollectionEquip, UpdateCollectEquipedEquip);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateEquipedEquip, UpdateEquipedEquip);
        CEventManager.Instance.RegisterEvent<long, long>(EEventType.Event_UpdateEquipedAndUnEquiped, UpdateEquipAndUnEquip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeShader, ChangeShander);
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_UpdateUnEquiped, UpdateUnEquiped);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateQuickChangeFavEquip, UpdateCollectEquipView);
        CEventManager.Instance.RegisterEvent<long, long>(EEventType.Event_UpdateReplaceCollectionEquip, UpdateReplaceCollectionEquip);
        // The purchase grid is rebuilt whenever the purchase UI reports a change.
        CEventManager.Instance.RegisterEvent(EEventType.Event_ConPurchaseUIUpdate, InitEquipGrid);

        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSXBagList, UpdateSX);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSXSuitID, UpdateWearBtnState);

    }
    /// <summary>
    /// Current display mode. It is read by CheckShowShadow, OnEquipItemClick and the quick-change
    /// handlers, and changed only through SetQuickChangePanel.
    /// </summary>
    private EQuickChangeType m_ShowEquipType = EQuickChangeType.Type_Equip;
    /// <summary>
    /// Always switches back to equipment mode. It then creates the model only when the cached UI
    /// index is non-negative and its last decimal digit is not 5: 12 creates it, while 15 and -1 do
    /// not.
    /// </summary>
    public override void OnEnable()
    {
        if (m_ChangeEquipLogic != null)
        {
            m_ChangeEquipLogic.OnEnable();
        }
        SetQuickChangePanel(EQuickChangeType.Type_Equip);

        int index = UIManager.GetCacheUIInfo();
        if (index >= 0 && index % 10 != 5)
        {
            CreatFakeObject();
            if (m_FakeObject != null)
            {
                AddAndProcessCoroutine(RefreshFake());
            }
        }
    }

    /// <summary>
    /// Always builds a new model, destroying any existing one first.
    /// </summary>
    public void ShowFakeObj()
    {
        if (m_FakeObject != null)
            m_FakeObject.Destroy();

        CreatFakeObject();
        m_FakeObject.ShowFakeObj();

    }


    /// <summary>
    /// Waits 0.1 s before showing the model, then records the current star count as the baseline
    /// and applies the star effect for the player's MenPai.
    /// </summary>
    IEnumerator RefreshFake()
    {
        yield return new WaitForSeconds(0.1f);
        m_FakeObject.ShowFakeObj();
        nOldStarNum = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount();
        Utils.ProcessEquipStarEffect(m_FakeObject.FakeObjModel.gameObject, nOldStarNum, GameManager.gameManager.PlayerDataPool.AttrData.MenPai);
    }

    public override void OnDisable()
    {
    }

    void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateQuickChangeEquip, UpdateQuickChangeEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateUnlockQuickChangeEquip, UpdateUnlockQuickChangeEquip);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateCollectionEquip, UpdateCollectEquipedEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateQuickChangeFavEquip, UpdateCollectEquipView);
        CEventManager.Instance.UnRegisterEvent<long, long>(EEventType.Event_UpdateReplaceCollectionEquip, UpdateReplaceCollectionEquip);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateEquipedEquip, UpdateEquipedEquip);
        CEventManager.Instance.UnRegisterEvent<long, long>(EEventType.Event_UpdateEquipedAndUnEquiped, UpdateEquipAndUnEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeShader, ChangeShander);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_UpdateUnEquiped, UpdateUnEquiped);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ConPurchaseUIUpdate, InitEquipGrid);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSXBagList, UpdateSX); 
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSXSuitID, UpdateWearBtnState);

        if (m_ChangeEquipLogic != null)
        {
            m_ChangeEquipLogic.OnDisable();
        }
    }

    public void OnAvatarBtnClick()
    {
        Singleton<FittingManager>.Instance.ShowFittingUI();
    }

    /// <summary>
    /// Replaces m_FakeObject with a new model for the player's MenPai and sex. The model renders to
    /// a texture with manual rotation.
    /// </summary>
    public void CreatFakeObject()
    {
        m_FakeObject = new FakeObject();
        // The +1 and -1 cancel, so the id is MenPai * 100 + Sex; for example, MenPai 3 and Sex 1
        // give 301.
        int iModeID = m_ObjMP.MenPai * 100 + 1 + GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1;
        // The alternate formula is MenPai * 110 + 10 + Sex; for example, 3 and 1 give 341.
        if (m_IsTitlePanel.text == "1")
            iModeID = m_ObjMP.MenPai * 110 + 11 + GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1;
        m_FakeObject.initFakeObject(iModeID, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer,
           -1, GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.WingId, GameManager.gameManager.PlayerDataPool.AttrData.MenPai,
           GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(), GameManager.gameManager.PlayerDataPool.OldStarCount, -1,
           GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId, EFakeObjActivityAvatarType.Type_MainPlayer, null, null, -1, -1, MODEL_BG_TYPE.NONE, RENDER_MODE.RDTEX, ROTATE_TYPE.Manual);
    }
    /// <summary>
    /// Creates the model only if none exists, shows it, then reapplies the rotation saved in m_Qua.
    /// </summary>
    void ShowFakeObject()
    {
        if (m_FakeObject == null)
        {
            CreatFakeObject();
        }
        m_FakeObject.ShowFakeObj();
        m_FakeObject.FakeObjModel.transform.localRotation = m_Qua;
    }

    /// <summary>
    /// Hides the model with HideFakeObj(true). If a quick change happened while this screen was
    /// open, it also pushes the old-to-new star change onto the real main player.
    /// </summary>
    public override void OnDestroy()
    {
        UnRegisterEvent();
        OnDisable();
        if (m_FakeObject != null)
        {
            m_FakeObject.HideFakeObj(true);
        }
        if (isQuickChangeEquip)
        {
            Utils.OnEquipStarCountChange(Singleton<ObjManager>.Instance.MainPlayer, m_SuitEquipData.OldStarCount, m_SuitEquipData.NewStarCount, Singleton<ObjManager>.Instance.MainPlayer.MenPai);
            isQuickChangeEquip = false;
        }
    }
    #region 玩家显示
    /// <summary>
    /// Fills the main slots from the equipped pack. Callers clear the slots first, so slots with no
    /// item stay empty.
    /// </summary>
    public void MainPlayerShow()
    {
        ShowPlayerEquipment();  //显示装备
    }
    /// <summary>
    /// Items without a Tab_EquipAttr row are skipped. Each remaining item goes to the slot for its
    /// Component value.
    /// </summary>
    private void ShowPlayerEquipment()
    {
        List<CItem> equip_item = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < equip_item.Count; i++)
        {
            Tab_EquipAttr tabData = DataInstance<Tab_EquipAttr>.Instance.GetDataById(equip_item[i].ItemId);
            if (tabData == null)
            {
                continue;
            }
            SetPlayerEquipCItem(equip_item[i], tabData.Component);
        }

        int index = GameManager.gameManager.PlayerDataPool.XingHunData.XingHunSelectId;
        Tab_XingHunUnitBase tabXingHunData = DataInstance<Tab_XingHunUnitBase>.Instance.GetDataById(index);
        if (tabXingHunData == null)
        {
            return;
        }
        CItem xh_itme = new CItem();
        xh_itme.ItemId = tabXingHunData.ItemId;
    }
    /// <summary>
    /// Returns the item's Tab_EquipAttr Component, or -1 when there is no row; -1 matches no slot
    /// in SetPlayerEquipCItem.
    /// </summary>
    private int GetPlayerEquipComponent(CItem equip)
    {
        int eComponent = -1;
        Tab_EquipAttr tabData = DataInstance<Tab_EquipAttr>.Instance.GetDataById(equip.ItemId);
        if (tabData != null)
        {
            eComponent = tabData.Component;
        }
        return eComponent;
    }
    //设置0到10八件装备的CItem
    private void SetPlayerEquipCItem(CItem equip, int equip_id, bool isFav = false)
    {
        // Places one item in its slot and sets the slot's shadow mask. equip may be null only for
        // points that are not rings, which gives a cleared slot without a shadow. Points not in
        // m_EquipDic are ignored, and the second ring point is handled through m_EquipDic like any
        // other.
        bool showShadow = CheckShowShadow(equip, equip_id);
        EEquipPoint eEquip = (EEquipPoint)equip_id;

        // The first-ring point repaints both ring slots from the full ring list. The shadow goes
        // only on the slot whose item has this equip's guid.
        if (eEquip == EEquipPoint.EEquip_JieZhiFrist)
        {
            List<CItem> list;
            // isFav chooses between the equipped rings and the rings of the current favourite
            // suit.
            if (!isFav)
                list = GameManager.Instance.PlayerDataPool.EquipPack.GetEquipedRings();
            else
            {
                var data = GameManager.gameManager.PlayerDataPool.SuitEquipData;
                list = data.GetSuitEquipData(data.CurrentFavIndex).GetEquipedRings();
            }
            if (list.Count > 0)
            {
                m_PlayerRing1.ChangeItem(list[0], m_BitNum);
                if (list[0].ItemGuid == equip.ItemGuid)
                {
                    m_PlayerRing1.SetShadowMask(showShadow);
                }
            }
            if (list.Count > 1)
            {
                m_PlayerRing2.ChangeItem(list[1], m_BitNum);
                if (list[1].ItemGuid == equip.ItemGuid)
                {
                    m_PlayerRing2.SetShadowMask(showShadow);
                }
            }
            // The list is returned to MyListPool, so it must not be kept after this point.
            MyListPool<CItem>.Recycle(list);
        }
        else
        {
            if (m_EquipDic.ContainsKey(eEquip))
            {
                m_EquipDic[eEquip].ChangeItem(equip, m_BitNum);
                m_EquipDic[eEquip].SetShadowMask(showShadow);
            }
        }
    }

    /// <summary>
    /// Returns false for a null item. In equipment mode it asks by point and guid; in any other
    /// mode it asks the collection check by guid alone.
    /// </summary>
    private bool CheckShowShadow(CItem equip, int equip_id)
    {
        if (equip == null) return false;
        if (m_ShowEquipType == EQuickChangeType.Type_Equip)
        {
            return m_SuitEquipData.IsShowEquipShadow(equip_id, equip.ItemGuid);
        }
        else
        {
            return m_SuitEquipData.IsShowCollectEquipShadow(equip.ItemGuid);
        }
    }

    /// <summary>
    /// Rebuilds the model, then animates the star change from the stored count to the current one.
    /// The stored count is updated only afterward, so the next change starts from here.
    /// </summary>
    public void UpdateStarEffect()
    {
        ShowFakeObj();
        m_FakeObject.ChangeStarCount(nOldStarNum, GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount());
        nOldStarNum = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount();
    }

    /// <summary>
    /// Acts only when the item found by guid compares equal to PlayerDataPool.TipItem; otherwise it
    /// logs and returns. It then refreshes star effects, the slot and the model, in that order.
    /// </summary>
    public void UpdateEquipedEquip(long item_guid)
    {
        CItem equip_item = GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(item_guid);
        CItem tempEquipe = GameManager.gameManager.PlayerDataPool.TipItem;
        if (tempEquipe != equip_item)
        {
            LogModule.WarningLog("UIBagCtrl.UpdateEquipedEquip equip_item is not PopItem . Item is lost !");
            if (equip_item == null)
            {
                LogModule.ErrorLog("UIBagCtrl.UpdateEquipedEquip equip_item is null ！ It's Error .");
            }
            return;
        }
        UpdateStarEffect();
        SetPlayerEquipCItem(equip_item, GetPlayerEquipComponent(equip_item));
        ChangeFakeObject(tempEquipe);
    }
    /// <summary>
    /// Same flow as UpdateEquipedEquip, driven by equip_guid.
    /// </summary>
    public void UpdateEquipAndUnEquip(long equip_guid, long upequip_guid)
    {
        CItem equip_item = GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(equip_guid);
        CItem tempEquipe = GameManager.gameManager.PlayerDataPool.TipItem;
        if (tempEquipe != equip_item)
        {
            LogModule.WarningLog("UIBagCtrl.UpdateEquipedEquip equip_item is not PopItem . Item is lost !");
            if (equip_item == null)
            {
                LogModule.ErrorLog("UIBagCtrl.UpdateEquipedEquip equip_item is null ！ It's Error .");
            }
            return;
        }
        UpdateStarEffect();
        SetPlayerEquipCItem(equip_item, GetPlayerEquipComponent(equip_item));
        ChangeFakeObject(tempEquipe);
    }
    /// <summary>
    /// Returns when the item has no equip attribute row. Weapon and clothes need a full hide and
    /// redraw; every other point swaps in place.
    /// </summary>
    private void ChangeFakeObject(CItem nPopItem)
    {
        if (nPopItem.GetEquipAttrTab == null)
        {
            return;
        }
        //装备武器和衣服需要重新显示装备
        if (nPopItem.GetEquipAttrTab.Component != (int)EEquipPoint.EEquip_Clothes && nPopItem.GetEquipAttrTab.Component != (int)EEquipPoint.EEquip_Weapon)
        {
            // Other points change the model in place, without hiding it.
            m_FakeObject.ChangeModel((EEquipPoint)nPopItem.GetEquipAttrTab.Component);
        }
        else
        {
            // The rotation is saved before hiding, so ShowFakeObject can restore it after the
            // rebuild.
            m_Qua = m_FakeObject.FakeObjModel.transform.localRotation;
            GameManager.gameManager.ActiveScene.HideFakeObj();
            if (nPopItem.GetEquipAttrTab.Component == (int)EEquipPoint.EEquip_Clothes)
            {
                m_FakeObject.ChangeModel(EEquipPoint.EEquip_Clothes);
            }
            else if (nPopItem.GetEquipAttrTab.Component == (int)EEquipPoint.EEquip_Weapon)
            {
                m_FakeObject.ChangeModel(EEquipPoint.EEquip_Weapon);
            }
            ShowFakeObject();
        }
    }

    private void ChangeShander()
    {
    }

    /// <summary>
    /// Clears the guardian slot only when it holds the unequipped item's guid; every other slot is
    /// left alone.
    /// </summary>
    public void UpdateUnEquiped(CItem vItem)
    {
        if (m_Shouhu.Item != null && m_Shouhu.Item.ItemGuid == vItem.ItemGuid)
        {
            m_Shouhu.ChangeItem(null, m_BitNum, (int)EEquipPoint.EEquip_ShouHu);
            return;
        }
    }

    #endregion
    #region QuickChangeEquip
    /// <summary>
    /// In any mode except Type_Fav, the click goes to the slot's own handler. In Type_Fav it
    /// selects the slot, stores it in PlayerDataPool.ItemCtrl and shows an equip tip beside it.
    /// Empty slots or missing controls do nothing.
    /// </summary>
    private void OnEquipItemClick(GameObject vObj)
    {
        var itemCtrl = CheckAndAddComp<UIItemCtrl>(vObj, true);
        if (itemCtrl == null)
        {
            return;
        }
        if (itemCtrl.Item == null)
        {
            return;
        }
        if (m_ShowEquipType != EQuickChangeType.Type_Fav)
        {
            itemCtrl.BtnOnClick();
            return;
        }
        itemCtrl.SetSelect(true);
        GameManager.gameManager.PlayerDataPool.ItemCtrl = itemCtrl;

        bool isLeft = true;
        // Converts the slot position into the local space of the first UIRoot, where x > 0 means
        // right of centre.
        Vector3 tipPos = UIRoot.list[0].transform.InverseTransformPoint(itemCtrl.transform.position);
        // Slots on the right get the tip to their left, shifted by half the icon width; for
        // example, x = 200 with width 80 gives 160 and isLeft = false. Slots at or left of centre
        // shift right instead.
        if (tipPos.x > 0)
        {
            tipPos.x = tipPos.x - itemCtrl.m_QualityIcon.width / 2;
            isLeft = false;
        }
        else
        {

            tipPos.x = tipPos.x + itemCtrl.m_QualityIcon.width / 2;
        }
        tipPos.y = tipPos.y + itemCtrl.m_QualityIcon.height / 2;

        Singleton<TipsManager>.Instance.ShowCommonEquipTips(tipPos, isLeft, itemCtrl.Item, true, itemCtrl, true);
    }

    /// <summary>
    /// Read through to PlayerDataPool on every access.
    /// </summary>
    private SuitEquipData m_SuitEquipData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.SuitEquipData;
        }
    }
    /// <summary>
    /// Handled only in equipment mode. It repaints the slots, rebuilds the model with the new star
    /// count and marks the quick change so OnDestroy can apply it to the real player.
    /// </summary>
    private void UpdateQuickChangeEquip()
    {
        if (m_ShowEquipType != EQuickChangeType.Type_Equip)
        {
            return;
        }
        isQuickChangeEquip = true;
        ClearPlayerEquipment();
        ShowPlayerEquipment();
        UpdateStarEffect();
        Utils.OnEquipStarCountChange(m_FakeObject.FakeObjModel, m_SuitEquipData.OldStarCount, m_SuitEquipData.NewStarCount, m_FakeObject.MenPai);
    }

    /// <summary>
    /// Same steps as UpdateQuickChangeEquip, run when a quick-change entry is unlocked.
    /// </summary>
    private void UpdateUnlockQuickChangeEquip()
    {
        if (m_ShowEquipType != EQuickChangeType.Type_Equip)
        {
            return;
        }
        isQuickChangeEquip = true;
        ClearPlayerEquipment();
        ShowPlayerEquipment();
        UpdateStarEffect();
        Utils.OnEquipStarCountChange(m_FakeObject.FakeObjModel, m_SuitEquipData.OldStarCount, m_SuitEquipData.NewStarCount, m_FakeObject.MenPai);
    }

    /// <summary>
    /// Resets the eleven main slots to empty, using the same packTag rule as SetAttributes, and
    /// removes every shadow mask.
    /// </summary>
    private void ClearPlayerEquipment()
    {
        int iPacktag = 0;
        for (int i = 0; i < m_EquipDic.Count; i++)
        {
            EEquipPoint key = (EEquipPoint)i;
            iPacktag = i;
            if (i == 8 || i == 9)
            {
                iPacktag = 8;
                m_EquipDic[key].NotExitsEquipShowAdd();
            }
            m_EquipDic[key].SetRolaAtlas(m_RoleAtlas);
            m_EquipDic[key].ChangeItem(null, m_BitNum, iPacktag);
            m_EquipDic[key].SetShadowMask(false);
        }
    }


    #endregion

    #region ChangeEquip

    /// <summary>
    /// The only place that changes the mode. It updates the panel view and m_BitNum before
    /// repainting, so the repaint uses the new mode's value.
    /// </summary>
    public void SetQuickChangePanel(EQuickChangeType type)
    {
        m_ShowEquipType = type;
        m_ChangeEquipLogic.UpdateQuickChangeEquipView(type);
        if (type == EQuickChangeType.Type_Equip)
        {
            m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)UIShowType.EquipmentInfo);
            ClearPlayerEquipment();
            MainPlayerShow();
        }
        else
        {
            m_BitNum = Utils.GetBitNumOfItemShowTypeList(2108);
            UpdateCollectEquipView();
        }
    }
    /// <summary>
    /// Repaints the favourite-suit view: clear, apply lock states, then fill.
    /// </summary>
    private void UpdateCollectEquipView()
    {
        ClearPlayerEquipment();
        SetComponentLock();
        ShowPlayerCollectEquipment();
    }
    /// <summary>
    /// Applies each Tab_EquipFavPoint row's Lock to the slot whose point equals the row Id; rows
    /// with no matching slot are skipped.
    /// </summary>
    private void SetComponentLock()
    {
        List<Tab_EquipFavPoint> tabDatas = DataInstance<Tab_EquipFavPoint>.Instance.ListData;
        for (int i = 0; i < tabDatas.Count; i++)
        {
            Tab_EquipFavPoint tab = tabDatas[i];
            UIItemCtrl item;
            bool value = m_EquipDic.TryGetValue((EEquipPoint)tab.Id, out item);
            if (value)
            {
                item.SetLock(tab.Lock);
            }
        }
    }
    /// <summary>
    /// Places the favourite suit's items first. Then, for points 0 to 15, it fills gaps from the
    /// suit in CollectionSuitEquipList[0]. It stops when the current favourite pack is null.
    /// </summary>
    private void ShowPlayerCollectEquipment()
    {
        var _suitEquipData = GameManager.gameManager.PlayerDataPool.SuitEquipData;
        CItemContainer pack = _suitEquipData.GetSuitEquipData(_suitEquipData.CurrentFavIndex);
        if (pack == null)
        {
            return;
        }
        List<CItem> items = pack.GetList();
        for (int i = 0; i < items.Count; i++)
        {
            Tab_EquipAttr tabEquip = DataInstance<Tab_EquipAttr>.Instance.GetDataById(items[i].ItemId);
            if (tabEquip == null)
            {
                continue;
            }
            SetPlayerEquipCItem(items[i], tabEquip.Component, true);
        }
        for (int i = 0; i < 16; i++)
        {
            // Points 8 and 9 both go to the ring fallback, so it runs twice with the same result.
            if (i == 8 || i == 9)
            {
                SetPlayerRingUnEquipCItem();
            }
            else if (pack.GetEquipedItemByComponent(i) == null)
            {
                // Only points with no item in the favourite pack are filled from the fallback
                // pack.
                SetPlayerUnEquipCItem(i);
            }
        }
    }
    //设置戒指未装备时的显示
    private void SetPlayerRingUnEquipCItem()
    {
        // Fills empty ring slots from the fallback pack's rings, shaded. For example, one
        // favourite ring and two fallback rings leave ring 1 as is and put fallback ring 2 in slot
        // 2.
        var _suitEquipData = GameManager.gameManager.PlayerDataPool.SuitEquipData;
        if (_suitEquipData.CollectionSuitEquipList == null)
        {
            return;
        }
        CItemContainer favPack = _suitEquipData.GetSuitEquipData(_suitEquipData.CurrentFavIndex);
        if (favPack == null)
        {
            return;
        }
        CItemContainer goldPack = _suitEquipData.CollectionSuitEquipList[0].SuitEquipPack;
        if (goldPack == null)
        {
            return;
        }
        List<CItem> favList = favPack.GetEquipedRings();
        List<CItem> goldList = goldPack.GetEquipedRings();
        if (favList.Count < 1 && goldList.Count > 0)
        {
            m_PlayerRing1.ChangeItem(goldList[0]);
            m_PlayerRing1.SetShadowMask(true);
        }
        if (favList.Count < 2 && goldList.Count > 1)
        {
            m_PlayerRing2.ChangeItem(goldList[1]);
            m_PlayerRing2.SetShadowMask(true);
        }
    }
    //设置0到10除去戒指的八件装备的CItem
    private void SetPlayerUnEquipCItem(int equip_id)
    {

        // Looks for the fallback pack item whose Component equals equip_id; the last match wins.
        // When there is no match, it passes null, which clears the slot.
        var _suitEquipData = GameManager.gameManager.PlayerDataPool.SuitEquipData;
        if (_suitEquipData.CollectionSuitEquipList == null)
        {
            return;
        }
        CItemContainer pack = _suitEquipData.CollectionSuitEquipList[0].SuitEquipPack;
        if (pack == null)
        {
            return;
        }
        CItem item = null;
        List<CItem> items = pack.GetList();
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].GetEquipAttrTab.Component == equip_id)
            {
                item = items[i];
            }
        }
        SetPlayerEquipCItem(item, equip_id);
    }

    /// <summary>
    /// The guid is ignored; the whole favourite view is rebuilt.
    /// </summary>
    private void UpdateCollectEquipedEquip(long lGuid)
    {
        UpdateCollectEquipView();
    }

    /// <summary>
    /// Both guids are ignored; the whole favourite view is rebuilt.
    /// </summary>
    private void UpdateReplaceCollectionEquip(long vGuid, long vUnGuid)
    {
        UpdateCollectEquipView();
    }

    #endregion
}
