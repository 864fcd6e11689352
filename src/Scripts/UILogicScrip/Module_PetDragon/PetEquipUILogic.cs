/*
 * Pet equipment screen that shows the current pet mount model on a render texture, five equipment
 * slots, and a scrolling bag of SiXiang pet items. Awake wires up the slots and pools 45 bag cells
 * in an ItemWrapScrollViewContent, whose callback OnGotoBack fills each visible cell from
 * m_ShowList. While the screen is enabled, each Event_UpdateSXPetBagList rebuilds both the bag
 * list and the slots from SiXiangData. The model shown is the last active mount in table order,
 * and it is rebuilt only when its fake object id changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Games.GlobeDefine;
using Games.Item;
using Games.Pet;
using Shark;
using UnityEngine;

internal class PetEquipUILogic : ComponentBase
{
    private Games.FakeObject.FakeObject FakeObj = new Games.FakeObject.FakeObject();
    private UITexture FakeTexture;
    private UILabel m_PetName;
    private ItemWrapScrollViewContent WrapSVContent;
    private GameObject ItemObj;
    private UIAtlas m_RoleAtlas;
    private Dictionary<EEquipPoint, UIItemCtrl> m_SXPetEquipDic;
    /// <summary>
    /// Copies of the SiXiang pet items, sized to the default bag plus the maximum unlock; unused
    /// entries stay null and show as empty cells.
    /// </summary>
    private CItem[] m_ShowList;
    private int m_bagItemCtrlBitNum;
    /// <summary>
    /// Show-type bits for the five equipment slots; m_bagItemCtrlBitNum holds the bits for the bag
    /// cells.
    /// </summary>
    private int m_BitNum = -1;

    private PetData PlayerPetData
    {
        get { return GameManager.gameManager.PlayerDataPool.PetData; }
    }

    private CItemContainer BackPack
    {
        get { return GameManager.gameManager.PlayerDataPool.BackPack; }
    }

    private SiXiangData SXData
    {
        get { return GameManager.gameManager.PlayerDataPool.SiXiangData; }
    }

    public override void Awake()
    {
        m_SXPetEquipDic = new Dictionary<EEquipPoint, UIItemCtrl>();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)UIShowType.EquipmentInfo);
        base.Awake();
        var attribute = GetAttrList();

        var textureList = attribute.m_lstTexture;
        FakeTexture = textureList[0];
        m_PetName = attribute.m_lstLabel[0];

        // The texture shows the scene's fake-object camera output, so the model set by UpdateModel
        // appears inside the UI.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        var wrapGo = attribute.m_lstGameObj[0];
        ItemObj = attribute.m_lstGameObj[1];
        m_RoleAtlas = attribute.m_lstGameObj[7].GetComponent<UIAtlas>();
        var equipArray = new UIItemCtrl[5];

        // The slot controls come from game objects 2 to 6, and the atlas from object 7.
        for (var idx = 0; idx < 5; ++idx)
            equipArray[idx] = CheckAndAddComp<UIItemCtrl>(attribute.m_lstGameObj[2 + idx]);

        m_SXPetEquipDic.Add(EEquipPoint.EEquip_Weapon, equipArray[0]);
        m_SXPetEquipDic.Add(EEquipPoint.EEquip_Clothes, equipArray[1]);
        m_SXPetEquipDic.Add(EEquipPoint.EEquip_YaoDai, equipArray[2]);
        m_SXPetEquipDic.Add(EEquipPoint.EEquip_HuTui, equipArray[3]);
        m_SXPetEquipDic.Add(EEquipPoint.EEquip_Glove, equipArray[4]);
        var index = 0;
        foreach (var kv in m_SXPetEquipDic)
        {
            var equipPoint = kv.Key;
            // Each slot is cleared and given its equip point's int value.
            index = (int)equipPoint;
            m_SXPetEquipDic[equipPoint].SetRolaAtlas(m_RoleAtlas);
            m_SXPetEquipDic[equipPoint].ChangeItem(null, m_BitNum, index);
            // equipPoint is declared inside the loop, so each lambda captures its own slot key.
            m_SXPetEquipDic[equipPoint].SetButtonClick(new EventDelegate(() => OnEquipItemClick(m_SXPetEquipDic[equipPoint].gameObject)));
        }

        m_ShowList = new CItem[GameManager.gameManager.PlayerDataPool.BagSizeDefault + GameDefines.BagMaxUnlock];
        m_bagItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList((int)UIShowType.BagItemView);
        WrapSVContent = CheckAndAddComp<ItemWrapScrollViewContent>(wrapGo);
        // Only 45 cell objects are created, and the wrap view reuses them across the whole bag
        // size.
        var preRowCount = 45;
        WrapSVContent.Init(80, BackPack.ContainerSize, preRowCount,
            OnGotoBack, OnGotoBack);
        // The cells are created first; then the total size is set, the list filled and the view
        // reset, before the model and slots are drawn.
        CreateItemObj(preRowCount);
        CalShowItemCount();
        CalShowArrayList();
        WrapSVContent.ResetPosition();
        UpdateModel(GetNeedShowModelId());
        UpdateSX();
        OnEnable();
    }

    private void UpdateSXPetBagList()
    {
        CalShowArrayList();
        WrapSVContent.ResetPosition();
    }
    
    private void CreateItemObj(int nCount)
    {
        for (var i = 0; i < nCount; i++)
        {
            var uiItem =
                Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemBig", WrapSVContent.transform, true, ItemObj);
            // Cells are named by index only in the editor.
            if (EnvUtils.IsUnity_Editor()) uiItem.gameObject.name = i.ToString();
            uiItem.ChangeItem(null, m_bagItemCtrlBitNum);
            uiItem.SetDefaultButtonClick();
        }

        WrapSVContent.CalChild(WrapSVContent.transform);
    }

    private void CalShowItemCount()
    {
        var totalSize = BackPack.ContainerSize;
        var yu = totalSize % 5;
        // Rounds up to a multiple of 5 and adds a row of 5: a size of 42 gives 45 and then 50, and
        // a size of 40 also gives 45 and then 50.
        totalSize += 5 - yu;
        totalSize += 5;
        totalSize = Mathf.Min(m_ShowList.Length, totalSize); //超出容量，调成最大值
        WrapSVContent.SetTotalSize(totalSize);
    }

    private void CalShowArrayList()
    {
        // Old entries are cleared first so that a shorter list leaves no stale items; item i goes
        // into cell i.
        Array.Clear(m_ShowList, 0, m_ShowList.Length);
        var List = SXData.SiXiangPetList;
        for (var i = 0; i < List.Count; i++)
        {
            var item = new CItem(List[i]);
            m_ShowList[i] = item;
        }
    }
    
    private void OnGotoBack(int nRealIndex, GameObject go)
    {
        // Cells inside the bag size show their m_ShowList entry, which is empty when null; cells
        // past the bag size are hidden, and a negative index is ignored.
        if (nRealIndex >= 0 && nRealIndex < BackPack.ContainerSize)
        {
            if (!go.activeSelf) go.SetActive(true);
            var ctrl = CheckAndAddComp<UIItemCtrl>(go);
            if (ctrl == null) return;
            var show = m_ShowList[nRealIndex];
            ctrl.ChangeItem(show, m_bagItemCtrlBitNum);
        }
        else if (nRealIndex >= BackPack.ContainerSize)
        {
            go.SetActive(false);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSXPetBagList, UpdateSXPetBagList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSXPetBagList, UpdateSX);
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Both handlers are attached to the same event, so one event refreshes both the bag list
        // and the slots; OnDisable removes both.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSXPetBagList, UpdateSXPetBagList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSXPetBagList, UpdateSX);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // The model is hidden when the screen is destroyed.
        if (FakeObj != null)
            FakeObj.HideFakeObj(true);
    }

    private void UpdateModel(int nId)
    {
        var tPetMountData = DataInstance<Tab_PetMount>.Instance.GetDataById(nId);
        if (tPetMountData == null)
            return;
        if (FakeObj == null)
            return;
        // The model is rebuilt only when none is loaded or the wanted FakeObjID differs, so
        // repeated calls do not restart the leisure animation.
        if (FakeObj != null && (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != tPetMountData.FakeObjID))
        {
            FakeObj.initFakeObject(tPetMountData.FakeObjID,
                GameManager.gameManager.ActiveScene.FakeObjTrans,
                GameDefine_Globe.EFakeObjType.MainPlayer,
                -1, -1,
                -1, -1, -1, -1, -1,
                EFakeObjActivityAvatarType.Type_UIShow);
            FakeObj.PlayLeisureAnim();
        }

        UIManager.SetLabel(m_PetName, tPetMountData.Name);
    }

    private int GetNeedShowModelId()
    {
        var drawModelId = -1;
        var mountDataList = DataInstance<Tab_PetMount>.Instance.ListData;
        for (var i = 0; i < mountDataList.Count; i++)
            if (PlayerPetData.IsActiveMount(mountDataList[i].Id))
                drawModelId = mountDataList[i].Id;
        return drawModelId;
    }

    #region 四象宝甲事件监听

    /// <summary>
    /// 点击四象宝甲装备事件
    /// </summary>
    private void OnEquipItemClick(GameObject vObj)
    {
        var uiItemCtrl = CheckAndAddComp<UIItemCtrl>(vObj);
        if (uiItemCtrl == null) return;
        var item = uiItemCtrl.Item;
        if (item == null) return;
        uiItemCtrl.BtnOnClick();
    }

    /// <summary>
    /// 更新四象宝甲面板
    /// </summary>
    private void UpdateSX()
    {
        // When the equip data is missing or the dictionary is empty, the slots keep whatever they
        // showed before.
        if (SXData.SiXiangPetEquip == null || SXData.SXEquipDic.Count == 0)
            return;
        foreach (var kv in m_SXPetEquipDic)
        {
            // Every slot is cleared first so removed equipment disappears; each equipped item then
            // goes into the slot that GetEquipPos gives for its id, with its star count taken from
            // SXData.
            kv.Value.ChangeItem(null, m_BitNum, (int)kv.Key);
        }
        if (SXData.SiXiangPetEquip.Equips.Count == 0)
            return;
        var mSXItemList = SXData.SiXiangPetEquip.Equips;

        for (var i = 0; i < mSXItemList.Count; i++)
        {
            var item = new CItem();
            item.ItemId = mSXItemList[i].ItemId;
            item.ItemGuid = mSXItemList[i].ItemGuid;
            item.StartCount = SXData.GetSXItemStarCount(item.ItemId);
            var pos = SXData.GetEquipPos(mSXItemList[i].ItemId);
            m_SXPetEquipDic[pos].ChangeItem(item, m_BitNum);
        }
    }

    #endregion
}
