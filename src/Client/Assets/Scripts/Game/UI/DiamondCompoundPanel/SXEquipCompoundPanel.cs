/*
 * Drives the equipment-compound panel: a left menu of compound types with expandable sub-rows, a
 * right side that shows the selected recipe with its material, cost, target item and five
 * equipment slots, and the request and result handling for a compound. Init stores the type list,
 * builds the menu through InitScrollView, and then honours any preselected item through
 * CheckSelectItem. Choosing a menu row ends in SetRightInfo, which sets m_tgtItemCompoundBase,
 * resets the slots and recomputes the rate. The compound button checks target, bag space, the
 * material flag set by UpdateRate and money before SrueOpen sends the request with the GUIDs in
 * the slots. The server reply arrives through the event registered in OnEnable and plays the
 * result effects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using Shark;
using Games.Item;
using Games.Seven;
using CustomLitJson;
using System.Linq;

public class SXEquipCompoundPanel : ComponentBase
{
	/// <summary>
	/// Shows the success rate text built by UpdateRate.
	/// </summary>
	private UILabel m_successfulLabel;

	private UIItemCtrl m_LeftCommonItem;
	/// <summary>
	/// Equipment slots; SetAttributes also puts them into m_ItemCtrlList in the order left 1 to 3,
	/// then right 1 to 2, and that order decides which slots are unlocked and which are filled
	/// first.
	/// </summary>
	private SXEquipComItemCtr m_leftItemCtrl_1;
	private SXEquipComItemCtr m_leftItemCtrl_2;
	private SXEquipComItemCtr m_leftItemCtrl_3;
	private SXEquipComItemCtr m_rightItemCtrl_1;
	private SXEquipComItemCtr m_rightItemCtrl_2;
	private UIItemCtrl m_tgtItemCtrl;

	private UISprite m_moneyIcon;
	private UILabel m_moneyConsumeLabel;

	private GameObject m_prfbMainTableItem;
	private GameObject m_prfbSubTableItem;
	private GameObject m_effectContainer;
	private GameObject m_effectContainer2;
	private GameObject m_effectContainer3;

	/// <summary>
	/// Vertical distance from the selected main row to where the sub grid is placed, so sub-rows
	/// appear 76 units below it.
	/// </summary>
	private int m_yOffset = -76;

	private string COMPOUND_EFFECT_NAME1 = "WSUIeffect/WS_UI_hecheng_02";
	private string COMPOUND_EFFECT_NAME2 = "WSUIeffect/WS_UI_hecheng_01";
	private string COMPOUND_EFFECT_NAME3 = "WSUIeffect/WS_UI_hecheng_03";


	private GameObject m_bottomInfoContainer;
	private GameObject m_combatArrow;

	private UILabel targetItemName;
	private GameObject m_RightRoot;
	private GameObject m_CenterRoot;
	private GameObject m_PeiShiPointPanel;
	private GameObject m_PeiShiPointItemPrefab;

	private UIScrollView m_PeiShiPointScrollView;
	private UIScrollView m_newScrollView;
	private UIGrid m_mainGrid;
	private UIGrid m_PeiShiPointGrid;
	private UIGrid m_subGrid;

	private MenPiaoTypeItem m_curMainTableItem;
	private MenPiaoSubTableItem m_curSubTableItem;

	private ItemExplainTipsUILogic m_itemExplainTips;

	private List<Tab_ItemCompoundType> m_itemCompoundTypeList;
	private Tab_ItemCompoundBase m_tgtItemCompoundBase;

	private CItemContainer m_backPack;
	private SiXiangData m_SXData;
	//判断材料是否满足
	private bool m_bIsMaterialShortage = false;
	private InlayData m_inlayData;

	/// <summary>
	/// Scroll view position captured in Awake; InitScrollView springs back to it on every rebuild.
	/// </summary>
	private Vector3 m_orgScrollViewPos;

	public DiamondCompoundPanel ParentPanel { get; set; }
	GameObject m_singleCompoundBtn;
	GameObject m_allCompoundBtn;
	GameObject m_moneyContain;
	private List<SXEquipComItemCtr> m_ItemCtrlList;

	/// <summary>
	/// Bit masks passed to ChangeItem to choose what an item cell shows; the left and target ones
	/// are replaced in Awake.
	/// </summary>
	private int m_menPiaoLeftItemBitNum = 1048575;
	private int m_menPiaoRightItemBitNum = 1048575;
	private int m_menPiaoTargetItemBitNum = 1048575;

	private int m_rate;
	/// <summary>
	/// Count of the recipe's first material in the backpack, refreshed by SetRightInfo and read by
	/// UpdateRate.
	/// </summary>
	private int m_bagHasCount;
	private bool IsPeiShi;
	private bool IsXueMai;

	GameObject itemRoot01;
	GameObject itemRoot02;
	GameObject itemRoot03;

	/// <summary>
	/// Handle of the coroutine that re-enables the panel effect after a successful compound, kept
	/// so every reset path can stop it.
	/// </summary>
	Coroutine PlayEffectEndCor;
	public override void Awake()
	{
		// The list must exist before SetAttributes, which adds the five slots to it.
		m_ItemCtrlList = new List<SXEquipComItemCtr>();
		SetAttributes();
		m_menPiaoLeftItemBitNum = Utils.GetBitNumOfItemShowTypeList(1604);
		m_menPiaoTargetItemBitNum = Utils.GetBitNumOfItemShowTypeList(1603);
		// Reads m_newScrollView, so it has to run after SetAttributes has assigned it.
		m_orgScrollViewPos = m_newScrollView.transform.localPosition;
		OnEnable();
	}

	private void SetAttributes()
	{
		// Wires every widget by its index in the attribute list; the indices must match the
		// prefab's list order. Index 18 is only used for the compound button's click handler.
		AttributeList attrlist = GetAttrList();
		m_successfulLabel = attrlist.m_lstGameObj[0].GetComponent<UILabel>();

		m_LeftCommonItem = CheckAndAddComp<UIItemCtrl>(attrlist.m_lstGameObj[1]);
		m_leftItemCtrl_1 = CheckAndAddComp<SXEquipComItemCtr>(attrlist.m_lstGameObj[2]);
		m_tgtItemCtrl = CheckAndAddComp<UIItemCtrl>(attrlist.m_lstGameObj[3]);
		m_leftItemCtrl_2 = CheckAndAddComp<SXEquipComItemCtr>(attrlist.m_lstGameObj[4]);
		m_leftItemCtrl_3 = CheckAndAddComp<SXEquipComItemCtr>(attrlist.m_lstGameObj[5]);

		m_moneyIcon = attrlist.m_lstGameObj[6].GetComponent<UISprite>();
		m_moneyConsumeLabel = attrlist.m_lstGameObj[7].GetComponent<UILabel>();
		m_prfbMainTableItem = attrlist.m_lstGameObj[8];
		m_prfbSubTableItem = attrlist.m_lstGameObj[9];
		m_effectContainer = attrlist.m_lstGameObj[10];

		targetItemName = attrlist.m_lstGameObj[11].GetComponent<UILabel>();
		m_bottomInfoContainer = attrlist.m_lstGameObj[13];
		m_combatArrow = attrlist.m_lstGameObj[14];
		m_newScrollView = attrlist.m_lstGameObj[15].GetComponent<UIScrollView>();
		m_mainGrid = attrlist.m_lstGameObj[16].GetComponent<UIGrid>();
		m_subGrid = attrlist.m_lstGameObj[17].GetComponent<UIGrid>();

		m_rightItemCtrl_1 = CheckAndAddComp<SXEquipComItemCtr>(attrlist.m_lstGameObj[19]);
		m_rightItemCtrl_2 = CheckAndAddComp<SXEquipComItemCtr>(attrlist.m_lstGameObj[20]);
		m_allCompoundBtn = attrlist.m_lstGameObj[21];
		m_moneyContain = attrlist.m_lstGameObj[22];
		m_itemExplainTips = CheckAndAddComp<ItemExplainTipsUILogic>(attrlist.m_lstGameObj[23]);
		m_effectContainer2 = attrlist.m_lstGameObj[24];
		m_effectContainer3 = attrlist.m_lstGameObj[25];
		m_singleCompoundBtn = attrlist.m_lstGameObj[26];
		m_RightRoot = attrlist.m_lstGameObj[27];
		m_CenterRoot = attrlist.m_lstGameObj[28];
		m_PeiShiPointPanel = attrlist.m_lstGameObj[29];
		m_PeiShiPointScrollView = attrlist.m_lstGameObj[30].GetComponent<UIScrollView>();
		m_PeiShiPointGrid = attrlist.m_lstGameObj[31].GetComponent<UIGrid>();
		m_PeiShiPointItemPrefab = attrlist.m_lstGameObj[32];

		m_ItemCtrlList.Add(m_leftItemCtrl_1);
		m_ItemCtrlList.Add(m_leftItemCtrl_2);
		m_ItemCtrlList.Add(m_leftItemCtrl_3);
		m_ItemCtrlList.Add(m_rightItemCtrl_1);
		m_ItemCtrlList.Add(m_rightItemCtrl_2);
		// All five slots share one click handler, which tells them apart through the clicked
		// object.
		for (int i = 0; i < m_ItemCtrlList.Count; ++i)
		{
			UIEventListener.Get(m_ItemCtrlList[i].gameObject).onClick = EquipItemInfoOnClick;
		}
		attrlist.m_lstGameObj[18].GetComponent<UIButton>().onClick.Add(new EventDelegate(CompoundBtnOnClick));
		m_allCompoundBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(AllCompoundBtnOnClick));
		CheckAndAddComp<MenPiaoTypeItem>(m_prfbMainTableItem);
		CheckAndAddComp<MenPiaoSubTableItem>(m_prfbSubTableItem);

		// Three separate root nodes, one each for the main grid, the sub grid and the point grid;
		// each grid is always passed its own root in both HideChildren and GetChild.
		if (itemRoot01 == null)
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		if (itemRoot02 == null)
			itemRoot02 = UIManager.CreateEmptyNode(gameObject);
		if (itemRoot03 == null)
			itemRoot03 = UIManager.CreateEmptyNode(gameObject);
	}

	/// <summary>
	/// Opens the selection list only for an Empty slot; clicks on locked or filled slots only play
	/// the button sound.
	/// </summary>
	private void EquipItemInfoOnClick(GameObject vGo)
	{
		if (vGo == null)
		{
			return;
		}
		SXEquipComItemCtr comItemctl = CheckAndAddComp<SXEquipComItemCtr>(vGo);
		if (comItemctl == null)
		{
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_BTN_ON_CLICK, 1f);
		if (comItemctl.GetState() == SXEquipComItemCtr.EState.Empty)
		{
			TipsManager.Instance.ShowSelectListTips(this, comItemctl);
		}
	}

	/// <summary>
	/// Resets effects and the restore coroutine before the null check, so even a null list clears
	/// leftover effects. Player data is fetched before InitScrollView because building the menu
	/// selects a recipe, and SetRightInfo reads the backpack and SiXiangData. CheckSelectItem runs
	/// after the menu is built because it scans the main grid's children.
	/// </summary>
	public void Init(List<Tab_ItemCompoundType> data)
	{
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
		if (PlayEffectEndCor != null)
		{
			StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
		}
		if (data == null)
		{
			return;
		}
		m_itemCompoundTypeList = data;
		m_bIsMaterialShortage = false;
		m_bottomInfoContainer.SetActive(false);

		m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
		m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
		m_SXData = GameManager.gameManager.PlayerDataPool.SiXiangData;
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetDiamondCzEffectActive, !IsPeiShi, null);
		InitScrollView();
		CheckSelectItem();

		UpdateAllCompoundBtnState();

	}

	/// <summary>
	/// Rebuilds the point grid from scratch: one cell per entry of CompoundIDList that is not -1,
	/// with no visibility-level filter, each showing the item with that ID and its name.
	/// </summary>
	void InitPeiShiPoint(Tab_ItemCompoundType m_itemCompoundType)
	{
		if (m_itemCompoundType == null)
		{
			return;
		}
		GameObject obj = null;
		EquipPointTableItem compoundItem = null;


		NGUITools.DestroyChildren(m_PeiShiPointGrid.gameObject.transform);

		for (int i = 0; i < m_itemCompoundType.CompoundIDList.Count; ++i)
		{
			if (m_itemCompoundType.CompoundIDList[i] != -1)
			{
				obj = NGUITools.GetChild(m_PeiShiPointGrid.gameObject, itemRoot03, m_PeiShiPointItemPrefab);

				compoundItem = CheckAndAddComp<EquipPointTableItem>(obj);
				UIEventListener.Get(compoundItem.gameObject).onClick = PeiShiTableItemOnClick;
				compoundItem.Selected = false;
				CItem citem = new CItem();
				citem.ItemId = m_itemCompoundType.CompoundIDList[i];

				compoundItem.m_commonItem = DataInstance<Tab_CommonItem>.Instance.GetDataById(citem.ItemId);
				compoundItem.m_itemCtrl.ChangeItem(citem, compoundItem.m_equipItemCtrlBitNum);
				compoundItem.m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
				compoundItem.m_itemCtrl.SetShowGetWay(false);
				compoundItem.SetName(compoundItem.m_commonItem.Name);

			}
		}
		m_PeiShiPointGrid.Reposition();
	}

	/// <summary>
	/// Switches from the point list back to the recipe view and shows the compound row whose ID
	/// equals the clicked cell's item ID; if there is no such row the right side keeps its previous
	/// content.
	/// </summary>
	private void PeiShiTableItemOnClick(GameObject vGo)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_BTN_ON_CLICK, 1f);
		if (vGo == null)
		{
			return;
		}
		m_PeiShiPointPanel.SetActive(false);
		m_RightRoot.SetActive(true);
		m_CenterRoot.SetActive(true);
		EquipPointTableItem compoundItem = CheckAndAddComp<EquipPointTableItem>(vGo);
		Tab_ItemCompoundBase temp_itemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(compoundItem.m_commonItem.Id);
		if (temp_itemCompoundBase != null)
		{
			SetRightInfo(temp_itemCompoundBase);
		}
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetDiamondCzEffectActive, true, null);
	}

	/// <summary>
	/// Selects the menu row for a preselected item held in InlayData.CurrentItemId (-1 means none).
	/// The target is set first from the compound row with that ID, which may be null. Then the
	/// first compound row in any main-grid type whose ID equals the item or that lists it among its
	/// materials is chosen, its main row is clicked and the preselection is cleared.
	/// </summary>
	private void CheckSelectItem()
	{

		if (m_inlayData.CurrentItemId != -1)
		{
			int tmpId = m_inlayData.CurrentItemId;
			MenPiaoTypeItem compoundItem;
			Tab_ItemCompoundBase itemCompoundBase;
			int item_n = m_mainGrid.transform.childCount;
			itemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(m_inlayData.CurrentItemId);
			m_tgtItemCompoundBase = itemCompoundBase;
			for (int i = 0; i < item_n; ++i)
			{
				compoundItem = CheckAndAddComp<MenPiaoTypeItem>(m_mainGrid.transform.GetChild(i).gameObject);
				for (int j = 0; j < compoundItem.m_itemCompoundType.CompoundIDList.Count; ++j)
				{
					itemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(compoundItem.m_itemCompoundType.CompoundIDList[j]);
					if (itemCompoundBase != null)
					{
						if (itemCompoundBase.ID == m_inlayData.CurrentItemId || IsMaterialMatch(itemCompoundBase, m_inlayData.CurrentItemId))
						{
							if (m_tgtItemCompoundBase == null)
							{
								m_tgtItemCompoundBase = itemCompoundBase;
							}
							MainTableItemOnClick(compoundItem.gameObject);
							m_inlayData.CurrentItemId = -1;

							return;
						}
					}
				}
			}

			// No match on this page: if the last digit of the parent's second type is above 5 the
			// preselection is dropped, otherwise the parent is asked to move on, keeping the ID.
			// For example 1003 % 10 = 3 moves on, while 1006 % 10 = 6 clears it.
			if (ParentPanel.CurSelectSecondType % 10 > 5)
			{
				m_inlayData.CurrentItemId = -1;
			}
			else
			{
				ParentPanel.SelectNextPage(1, ParentPanel.CurSelectSecondType);
			}
			// In point mode, opens every point cell whose recipe's first material equals the
			// preselected ID.
			if (IsPeiShi)
			{
				for (int i = 0; i < m_PeiShiPointGrid.transform.childCount; ++i)
				{
					EquipPointTableItem compoundItem2 = CheckAndAddComp<EquipPointTableItem>(m_PeiShiPointGrid.transform.GetChild(i).gameObject);
					if (compoundItem2 != null)
					{
						Tab_ItemCompoundBase temp_itemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(compoundItem2.m_commonItem.Id);
						if (tmpId == temp_itemCompoundBase.RequireIDList[0])
						{
							PeiShiTableItemOnClick(compoundItem2.gameObject);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Matches by GUID against all five slots whatever their state; vCItem must not be null.
	/// </summary>
	public bool IsThisSXEquipInSlot(CItem vCItem)
	{
		if (m_leftItemCtrl_1.m_Citem != null && m_leftItemCtrl_1.m_Citem.ItemGuid == vCItem.ItemGuid)
		{
			return true;
		}
		if (m_leftItemCtrl_2.m_Citem != null && m_leftItemCtrl_2.m_Citem.ItemGuid == vCItem.ItemGuid)
		{
			return true;
		}
		if (m_leftItemCtrl_3.m_Citem != null && m_leftItemCtrl_3.m_Citem.ItemGuid == vCItem.ItemGuid)
		{
			return true;
		}
		if (m_rightItemCtrl_1.m_Citem != null && m_rightItemCtrl_1.m_Citem.ItemGuid == vCItem.ItemGuid)
		{
			return true;
		}
		if (m_rightItemCtrl_2.m_Citem != null && m_rightItemCtrl_2.m_Citem.ItemGuid == vCItem.ItemGuid)
		{
			return true;
		}
		return false;
	}

	public Tab_ItemCompoundBase GetEquipCompoundType()
	{
		return m_tgtItemCompoundBase;
	}

	/// <summary>
	/// Unlocks the first RequireNumList[1] slots and locks the rest. With a value of 3, left 1 to 3
	/// become Empty and right 1 and 2 become Lock.
	/// </summary>
	private void ClearRightEquipInfo()
	{
		if (m_tgtItemCompoundBase == null)
		{
			return;
		}
		for (int i = 0; i < m_ItemCtrlList.Count; ++i)
		{
			if (i < m_tgtItemCompoundBase.RequireNumList[1])
			{
				m_ItemCtrlList[i].SetSate(SXEquipComItemCtr.EState.Empty, null);
			}
			else
			{
				m_ItemCtrlList[i].SetSate(SXEquipComItemCtr.EState.Lock, null);
			}
		}
	}

	/// <summary>
	/// Counts slots that are in the Item state and also hold an item.
	/// </summary>
	private int GetPutInEquipCount()
	{
		int retval = 0;
		for (int i = 0; i < m_ItemCtrlList.Count; ++i)
		{
			if (m_ItemCtrlList[i].m_Citem != null && m_ItemCtrlList[i].GetState() == SXEquipComItemCtr.EState.Item)
			{
				retval++;
			}
		}
		return retval;
	}

	/// <summary>
	/// The rate is either 100 or 0, with nothing in between. For example, with RequireNumList = [5,
	/// 3], three filled slots and m_bagHasCount 6, both checks pass and the label shows the rate
	/// 100%; with only 4 in the bag it shows 0%. Requires m_tgtItemCompoundBase to be set.
	/// </summary>
	public void UpdateRate()
	{

		if (!m_bottomInfoContainer.activeSelf)
		{
			m_bottomInfoContainer.SetActive(true);
		}
		StringBuilder builder = new StringBuilder();

		int candidateCount = GetPutInEquipCount();
		builder.Append(StrDictionary.GetClientDictionaryString(1667063));
		m_rate = 0;
		if (candidateCount >= m_tgtItemCompoundBase.RequireNumList[1]
			 && m_bagHasCount >= m_tgtItemCompoundBase.RequireNumList[0])
		{
			m_bIsMaterialShortage = true;
			m_rate = 100;
		}
		else
		{
			m_bIsMaterialShortage = false;
			m_rate = 0;
		}

		builder.Append(m_rate);
		builder.Append("%");
		m_successfulLabel.text = builder.ToString();
		builder = null;
	}

	/// <summary>
	/// True when nItemId appears anywhere in the recipe's material ID list.
	/// </summary>
	private bool IsMaterialMatch(Tab_ItemCompoundBase vItemCompoundBase, int nItemId)
	{
		for (int i = 0; i < vItemCompoundBase.RequireIDList.Count; ++i)
		{
			if (vItemCompoundBase.RequireIDList[i] == nItemId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Counts the same entries that GetMenuItemIdList returns: not -1, present in the compound
	/// table, and either LevelVisible is -1 or the player's level has reached it. A level 40 player
	/// does not see a row with LevelVisible 50. Both filters must stay the same, because this count
	/// decides whether a type is single or expandable.
	/// </summary>
	private int GetSubItemCount(Tab_ItemCompoundType vType)
	{
		int retval = 0;
		for (int j = 0; j < vType.CompoundIDList.Count; ++j)
		{
			if (vType.CompoundIDList[j] != -1)
			{
				Tab_ItemCompoundBase itemCompoundBase;
				itemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(vType.CompoundIDList[j]);
				if (itemCompoundBase != null)
				{
					if (itemCompoundBase.LevelVisible == -1 || GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= itemCompoundBase.LevelVisible)
					{
						retval++;
					}
				}
			}
		}
		return retval;
	}

	/// <summary>
	/// Rebuilds the main menu. Types with no visible sub-entries are skipped. A type with one
	/// entry, or any type in point mode, is made single, and the first row built is clicked as the
	/// default.
	/// </summary>
	private void InitScrollView()
	{
		m_curMainTableItem = null;
		m_curSubTableItem = null;

		NGUITools.HideChildren(m_mainGrid, itemRoot01);
		NGUITools.HideChildren(m_subGrid, itemRoot02);
		NGUITools.HideChildren(m_PeiShiPointGrid, itemRoot03);
		SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos, 1000);
		int n = m_itemCompoundTypeList.Count;
		GameObject mainTableItem;
		GameObject defaultSelectedMainTableItem = null;
		Tab_ItemCompoundType tmpItemCompoundType;
		int n2 = 0;
		for (int i = 0; i < n; ++i)
		{
			tmpItemCompoundType = m_itemCompoundTypeList[i];
			n2 = GetSubItemCount(tmpItemCompoundType);
			if (n2 == 0)
			{
				continue;
			}
			mainTableItem = NGUITools.GetChild(m_mainGrid.gameObject, itemRoot01, m_prfbMainTableItem);
			mainTableItem.SetActive(true);
			mainTableItem.name = i.ToString();
			MenPiaoTypeItem menPiaoTypeIt = CheckAndAddComp<MenPiaoTypeItem>(mainTableItem);
			// The row's index is its child position right after it is added;
			// ShiftMainDiamondTypeItemPosit and the collapse checks rely on it matching the grid
			// order.
			menPiaoTypeIt.Index = m_mainGrid.transform.childCount - 1;
			menPiaoTypeIt.SetState(tmpItemCompoundType.Name, n2 <= 1 || IsPeiShi);
			menPiaoTypeIt.Selected = false;
			menPiaoTypeIt.m_itemCompoundType = tmpItemCompoundType;

			UIEventListener.Get(mainTableItem).onClick = MainTabItenSound;
			if (defaultSelectedMainTableItem == null)
			{
				defaultSelectedMainTableItem = mainTableItem;
			}
		}
		m_mainGrid.Reposition();
		if (defaultSelectedMainTableItem != null)
		{
			MainTableItemOnClick(defaultSelectedMainTableItem);
		}
	}
	//选择主菜单
	private void MainTableItemOnClick(GameObject vGo)
	{
		if (vGo == null)
		{
			return;
		}
		if (m_curMainTableItem != null && m_curMainTableItem.Selected && m_curMainTableItem.gameObject == vGo && !m_curMainTableItem.IsSingle)
		{
			m_curMainTableItem.Selected = false;
			m_subGrid.gameObject.SetActive(false);
			m_mainGrid.Reposition();
			if (m_curMainTableItem.Index <= m_mainGrid.transform.childCount - 1)
			{
				m_newScrollView.ResetPosition();
			}


			return;
		}
		else if (m_curMainTableItem != null && m_curMainTableItem.gameObject == vGo && !m_curMainTableItem.IsSingle)
		{
			m_curMainTableItem.Selected = true;
			m_subGrid.gameObject.SetActive(true);
			ShiftMainDiamondTypeItemPosit(m_curMainTableItem, true);
		}
		else
		{
			if (m_curMainTableItem != null)
			{
				m_curMainTableItem.Selected = false;
				if (!m_curMainTableItem.IsSingle)
				{
					m_subGrid.gameObject.SetActive(false);
					if (m_curMainTableItem.Index <= m_mainGrid.transform.childCount - 1)
					{
						m_newScrollView.ResetPosition();
					}
					
				}
			}
			m_curMainTableItem = CheckAndAddComp<MenPiaoTypeItem>(vGo);
			m_curMainTableItem.Selected = true;
			m_mainGrid.Reposition();
			if (!m_curMainTableItem.IsSingle)
			{
				m_subGrid.gameObject.SetActive(true);
				// Places the sub grid under the newly selected row before it is filled.
				m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + new Vector3(0, m_yOffset);
				List<int> menuItemIdList = GetMenuItemIdList(m_curMainTableItem);
				FillSubGrid(menuItemIdList, true);
			}
			else//这种情况属于只有一种强化水晶品质
			{
				Tab_ItemCompoundBase itemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(m_curMainTableItem.m_itemCompoundType.CompoundIDList[0]);
				SetRightInfo(itemCompoundBase);
				EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
				EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
				EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
				if (PlayEffectEndCor != null)
				{
					StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
				}
			}
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetDiamondCzEffectActive, !IsPeiShi, null);
		}
		m_RightRoot.SetActive(!IsPeiShi);
		m_CenterRoot.SetActive(!IsPeiShi);
		m_PeiShiPointPanel.SetActive(IsPeiShi);
		if (IsPeiShi)
		{
			InitPeiShiPoint(m_curMainTableItem.m_itemCompoundType);
		}

	}
	//播放主菜单按钮节点音效
	private void MainTabItenSound(GameObject vGo)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_BTN_ON_CLICK, 1f);
		MainTableItemOnClick(vGo);
	}

	/// <summary>
	/// After repositioning, pushes every main row below the current one down by the height of the
	/// sub grid plus 6. With 3 sub-rows of cellHeight 60 they move down 186. With bExpand false it
	/// only repositions.
	/// </summary>
	private void ShiftMainDiamondTypeItemPosit(MenPiaoTypeItem vTypeItem, bool bExpand)
	{
		m_subGrid.Reposition();
		m_mainGrid.Reposition();

		if (bExpand)
		{
			for (int i = m_curMainTableItem.Index + 1; i < m_mainGrid.transform.childCount; ++i)
			{
				m_mainGrid.transform.GetChild(i).localPosition += new Vector3(0, -1 * m_subGrid.transform.childCount * m_subGrid.cellHeight - 6);
			}
		}
	}

	/// <summary>
	/// Returns the visible compound IDs of a type in table order, using the same filter as
	/// GetSubItemCount; returns an empty list for a null row.
	/// </summary>
	private List<int> GetMenuItemIdList(MenPiaoTypeItem vTypeItem)
	{
		List<int> retval = new List<int>();
		if (vTypeItem == null)
		{
			return retval;
		}
		int n = vTypeItem.m_itemCompoundType.CompoundIDList.Count;
		Tab_ItemCompoundBase itemCompoundBase;
		for (int i = 0; i < n; ++i)
		{
			if (vTypeItem.m_itemCompoundType.CompoundIDList[i] != -1)
			{
				itemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(vTypeItem.m_itemCompoundType.CompoundIDList[i]);
				if (itemCompoundBase != null)
				{
					if (itemCompoundBase.LevelVisible == -1 || GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= itemCompoundBase.LevelVisible)
					{
						retval.Add(vTypeItem.m_itemCompoundType.CompoundIDList[i]);
					}
				}
			}
		}
		return retval;
	}

	/// <summary>
	/// Fills the sub grid with one row per ID. IDs come from GetMenuItemIdList, so each is known to
	/// have a compound row. A row that matches the current target is selected again, and
	/// SetRightInfo runs for it. When called from a main-row click and nothing matched, the first
	/// row is clicked so a recipe is always shown.
	/// </summary>
	private void FillSubGrid(List<int> lstItemId, bool bIsMainBtnOnClick)
	{
		NGUITools.HideChildren(m_subGrid, itemRoot02);
		GameObject subTableItem;
		int i;
		Tab_ItemCompoundBase itemCompoundBase;
		Tab_CommonItem comItem;
		MenPiaoSubTableItem subTableItemComplent;
		bool bContainCurSelected = false;
		for (i = 0; i < lstItemId.Count; ++i)
		{
			itemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(lstItemId[i]);
			subTableItem = NGUITools.GetChild(m_subGrid.gameObject, itemRoot02, m_prfbSubTableItem);
			subTableItem.SetActive(true);
			UIEventListener.Get(subTableItem).onClick = SubTableItemOnClick;
			subTableItemComplent = CheckAndAddComp<MenPiaoSubTableItem>(subTableItem);
			subTableItemComplent.ItemId = itemCompoundBase.ID;
			comItem = DataInstance<Tab_CommonItem>.Instance.GetDataById(itemCompoundBase.ID);
			subTableItemComplent.m_comItem = comItem;
			subTableItemComplent.m_itemCompoundBase = itemCompoundBase;
			subTableItemComplent.Selected = false;
			if (m_tgtItemCompoundBase != null && subTableItemComplent.ItemId == m_tgtItemCompoundBase.ID)
			{
				bContainCurSelected = true;
				SetSubSelctedItem(subTableItem);
			}
			subTableItemComplent.SetName(comItem.Name);
		}
		m_subGrid.Reposition();
		if (bIsMainBtnOnClick && !bContainCurSelected && m_subGrid.transform.childCount > 0)
		{
			SubTableItemOnClick(m_subGrid.transform.GetChild(0).gameObject);
		}
		AddAndProcessCoroutine(DelayToExpand());

	}

	/// <summary>
	/// Applies the expand shift one frame later, and only if the main row is still selected by
	/// then.
	/// </summary>
	IEnumerator DelayToExpand()
	{
		yield return 1;
		if (m_curMainTableItem != null && m_curMainTableItem.Selected)
		{
			ShiftMainDiamondTypeItemPosit(m_curMainTableItem, true);
		}
	}

	private void SetSubSelctedItem(GameObject vGo)
	{
		m_curSubTableItem = CheckAndAddComp<MenPiaoSubTableItem>(vGo);
		m_curSubTableItem.Selected = true;
		SetRightInfo(m_curSubTableItem.m_itemCompoundBase);
	}

	/// <summary>
	/// Makes the recipe current and redraws the right side. A null argument still clears the target
	/// before returning. The money label is coloured by whether the player can pay. The material
	/// cell shows the first material with its required count and refreshes m_bagHasCount, which has
	/// to happen before UpdateRate reads it. ClearRightEquipInfo runs first, so the rate is
	/// computed with no equipment placed.
	/// </summary>
	private void SetRightInfo(Tab_ItemCompoundBase vItemCompoundBase)
	{
		m_tgtItemCompoundBase = vItemCompoundBase;
		if (m_tgtItemCompoundBase == null)
		{
			return;
		}

		if (!m_bottomInfoContainer.activeSelf)
		{
			m_bottomInfoContainer.SetActive(true);
		}

		ClearRightEquipInfo();

		// 更改消耗货币数量
		m_moneyConsumeLabel.text = m_tgtItemCompoundBase.CostValue.ToString();
		string color = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(m_tgtItemCompoundBase.CostType) >= m_tgtItemCompoundBase.CostValue ? "[FBFFFFFF]" : "[FF5D6BFF]";
		UIManager.SetLabelColor(m_moneyConsumeLabel, color);
		// icon
		m_moneyIcon.spriteName = Utils.GetMoneyIcon((MONEYTYPE)m_tgtItemCompoundBase.CostType);
		// 更改合成材料的信息
		int needCount = m_tgtItemCompoundBase.RequireNumList[0];
		CItem tmpItem = new CItem();

		if (DataInstance<Tab_CommonItem>.Instance.GetDataById(vItemCompoundBase.CompoundID) != null)
		{
			tmpItem.ItemId = vItemCompoundBase.CompoundID;
			tmpItem.ItemCount = 1;
			tmpItem.StartCount = m_SXData.GetSXItemStarCount(vItemCompoundBase.CompoundID);
			m_tgtItemCtrl.ChangeItem(tmpItem, m_menPiaoLeftItemBitNum);
			m_tgtItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		}

		tmpItem = new CItem();
		if (DataInstance<Tab_CommonItem>.Instance.GetDataById(vItemCompoundBase.RequireIDList[0]) != null)
		{
			tmpItem.ItemId = vItemCompoundBase.RequireIDList[0];
			tmpItem.ItemCount = vItemCompoundBase.RequireNumList[0];

			// The cell is drawn as bound when CheckUseUnBindMaterial returns false.
			tmpItem.BindFlag = !CheckUseUnBindMaterial(tmpItem.ItemId, needCount);
			m_LeftCommonItem.ChangeItem(tmpItem, m_menPiaoLeftItemBitNum);
			m_LeftCommonItem.SetBtnOnClickNoneBtnAndNoneGetPath();
			m_bagHasCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vItemCompoundBase.RequireIDList[0]);
			UIManager.SetItemNumLabelByTowColor(m_LeftCommonItem.m_ItemCount, m_bagHasCount, vItemCompoundBase.RequireNumList[0]);
		}

		// 更改成功率
		UpdateRate();

		// 清空晶石
		for (int i = 0; i < m_ItemCtrlList.Count; ++i)
		{
			if (i < vItemCompoundBase.RequireNumList[1])
			{
				m_ItemCtrlList[i].SetSate(SXEquipComItemCtr.EState.Empty, null);
			}
			else
			{
				m_ItemCtrlList[i].SetSate(SXEquipComItemCtr.EState.Lock, null);
			}
		}

		Tab_CommonItem comItem = DataInstance<Tab_CommonItem>.Instance.GetDataById(vItemCompoundBase.ID);
		if (comItem != null)
		{
			targetItemName.text = Utils.GetFellowNameColor(comItem.Quality) + comItem.Name;
			m_itemExplainTips.Init(comItem);
		}
	}

	/// <param name="nItemId">物品ID</param>
	/// <param name="nNeedCount">合成所需的物品个数</param>
	private bool CheckUseUnBindMaterial(int nItemId, int nNeedCount)
	{
		if (m_backPack.GetUnBindItemCountByDataId(nItemId) >= nNeedCount)
		{
			return true;
		}
		if (m_backPack.GetBindItemCountByDataId(nItemId) > 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Ignores a click on the sub-row that is already selected. Otherwise it moves the selection,
	/// shows the new recipe, clears the compound effects and stops the restore coroutine.
	/// </summary>
	private void SubTableItemOnClick(GameObject vGo)
	{
		if (m_curSubTableItem != null && m_curSubTableItem.Selected && m_curSubTableItem.gameObject == vGo)
		{
			return;
		}
		if (m_curSubTableItem != null && m_curSubTableItem.Selected)
		{
			m_curSubTableItem.Selected = false;
		}

		GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_BTN_ON_CLICK, 1f);
		SetSubSelctedItem(vGo);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
		if (PlayEffectEndCor != null)
		{
			StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
		}

		CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetDiamondCzEffectActive, true, null);
	}


	public void SyncAllBreathing()
	{
		for (int i = 0; i < m_ItemCtrlList.Count; ++i)
		{
			m_ItemCtrlList[i].SyncBreathing();
		}
	}

	//设置一键按钮状态
	private void UpdateAllCompoundBtnState()
	{
		if ((m_itemCompoundTypeList != null) && (m_itemCompoundTypeList.Count > 0))
		{
			if (m_itemCompoundTypeList[0].SecondPage == 1002)
			{
				m_allCompoundBtn.SetActive(false);
				m_singleCompoundBtn.transform.localPosition = new Vector3(-284, -293, 0);
			}
			else
			{
				m_allCompoundBtn.SetActive(true);
				m_singleCompoundBtn.transform.localPosition = new Vector3(-200, -293, 0);
			}
		}
	}

	/// <summary>
	/// Fills empty slots in the order left 1 to 3, then right 1 and 2, from the list returned for
	/// this panel. Locked and filled slots are skipped. The cap is RequireNumList[1] only when the
	/// second material ID is not -1 and the count is positive; otherwise it is 0 and the click
	/// always ends on the "full" tip.
	/// </summary>
	private void AllCompoundBtnOnClick()
	{
		if (m_tgtItemCompoundBase == null)
		{
			return;
		}
		int maxMaterialCount = 0;
		if (m_tgtItemCompoundBase.RequireNumList[1] > 0 && m_tgtItemCompoundBase.RequireIDList[1] != -1)
		{
			maxMaterialCount = m_tgtItemCompoundBase.RequireNumList[1];
		}
		if (GetPutInEquipCount() >= maxMaterialCount)
		{
			MessageTipManager.ShowTips(1697);
			return;
		}
		List<CItem> lst = SelectSXEquipListPanel.GetEquipList(this);
		if (lst.Count == 0)
		{
			MessageTipManager.ShowTips(1545);
			return;
		}
		int currCount = 0;
		// The first slot needs no bounds check because the list was just shown to be non-empty.
		if (m_leftItemCtrl_1.GetState() == SXEquipComItemCtr.EState.Empty)
		{
			m_leftItemCtrl_1.SetSate(SXEquipComItemCtr.EState.Item, lst[currCount++]);
		}
		if (currCount < lst.Count && m_leftItemCtrl_2.GetState() == SXEquipComItemCtr.EState.Empty)
		{
			m_leftItemCtrl_2.SetSate(SXEquipComItemCtr.EState.Item, lst[currCount++]);
		}
		if (currCount < lst.Count && m_leftItemCtrl_3.GetState() == SXEquipComItemCtr.EState.Empty)
		{
			m_leftItemCtrl_3.SetSate(SXEquipComItemCtr.EState.Item, lst[currCount++]);
		}
		if (currCount < lst.Count && m_rightItemCtrl_1.GetState() == SXEquipComItemCtr.EState.Empty)
		{
			m_rightItemCtrl_1.SetSate(SXEquipComItemCtr.EState.Item, lst[currCount++]);
		}
		if (currCount < lst.Count && m_rightItemCtrl_2.GetState() == SXEquipComItemCtr.EState.Empty)
		{
			m_rightItemCtrl_2.SetSate(SXEquipComItemCtr.EState.Item, lst[currCount++]);
		}
		UpdateRate();
		SyncAllBreathing();
	}

	private void CompoundBtnOnClick()
	{
		OnCompound();
	}

	/// <summary>
	/// Checks run in a fixed order: a recipe is chosen, the bag has space, materials are
	/// sufficient, and money covers CostValue. The request is sent only when the product exists in
	/// the SiXiang equipment attribute table.
	/// </summary>
	private void OnCompound()
	{
		if (m_tgtItemCompoundBase == null)
		{
			MessageTipManager.ShowTips(1542);
			return;
		}
		if (m_backPack.GetCanContainerSize() <= 0)
		{
			MessageTipManager.ShowTips(11624);
			return;
		}
		// 判断材料是否满足
		if (!m_bIsMaterialShortage)
		{
			MessageTipManager.ShowTips(1539);
			return;
		}
		// 判断钱是否足够
		if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(m_tgtItemCompoundBase.CostType) < m_tgtItemCompoundBase.CostValue)
		{
			MessageTipManager.ShowTips(1541, Utils.GetMoneyName((MONEYTYPE)m_tgtItemCompoundBase.CostType));
			return;
		}

		if (DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(m_tgtItemCompoundBase.CompoundID) != null)
		{
			SrueOpen();
		}
	}


	/// <summary>
	/// GetSelectSuit, GetSelectStarCount, GetSelectJie and GetSelectType all read the attribute row
	/// of the recipe's second material. Each returns -1 with no recipe and 0 when the row is
	/// missing. The suit value is Component / 10 with integer division, so 23 gives 2.
	/// </summary>
	public int GetSelectSuit()
	{
		if (m_tgtItemCompoundBase == null)
		{
			return -1;
		}
		Tab_SixiangEquipAttr equipSX = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(m_tgtItemCompoundBase.RequireIDList[1]);
		if (equipSX != null)
		{
			return equipSX.Component / 10;
		}
		else
		{
			return 0;
		}
	}
	public int GetSelectStarCount()
	{
		if (m_tgtItemCompoundBase == null)
		{
			return -1;
		}
		Tab_SixiangEquipAttr equipSX = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(m_tgtItemCompoundBase.RequireIDList[1]);
		if (equipSX != null)
		{
			return equipSX.StarCount;
		}
		else
		{
			return 0;
		}
	}

	public int GetSelectJie()
	{
		if (m_tgtItemCompoundBase == null)
		{
			return -1;
		}
		Tab_SixiangEquipAttr equipSX = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(m_tgtItemCompoundBase.RequireIDList[1]);
		if (equipSX != null)
		{
			return equipSX.JieLvl;
		}
		else
		{
			return 0;
		}
	}

	public int GetSelectType()
	{
		if (m_tgtItemCompoundBase == null)
		{
			return -1;
		}
		Tab_SixiangEquipAttr equipSX = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(m_tgtItemCompoundBase.RequireIDList[1]);
		if (equipSX != null)
		{
			return equipSX.Type;
		}
		else
		{
			return 0;
		}

	}

	void Continue(object param)
	{
		CG_NewCompound_Ask msg = new CG_NewCompound_Ask();
		msg.ItemId = m_tgtItemCompoundBase.ID;
		msg.IsEquipCompound = false;
		msg.IsAllCompound = (bool)param;
		NetworkSystem.Instance.SendMessage(msg);
		EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		if (!IsPeiShi && !IsXueMai)
		{
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer3, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
		}
	}

	/// <summary>
	/// Collects the GUIDs of filled slots and sends them as the material list with the recipe ID.
	/// The list read for removal depends on the selected type: 1 means the bag list, anything else
	/// the pet list.
	/// </summary>
	private void SrueOpen()
	{
		int selectType = GetSelectType();
	    List<long> inputEquipGuid = new List<long>();

		if (m_leftItemCtrl_1.m_Citem!=null && m_leftItemCtrl_1.GetState() == SXEquipComItemCtr.EState.Item)
		{
			inputEquipGuid.Add(m_leftItemCtrl_1.m_Citem.ItemGuid);
		}
        if (m_leftItemCtrl_2.m_Citem != null && m_leftItemCtrl_2.GetState() == SXEquipComItemCtr.EState.Item)
        {
            inputEquipGuid.Add(m_leftItemCtrl_2.m_Citem.ItemGuid);
        }
        if (m_leftItemCtrl_3.m_Citem != null && m_leftItemCtrl_3.GetState() == SXEquipComItemCtr.EState.Item)
        {
            inputEquipGuid.Add(m_leftItemCtrl_3.m_Citem.ItemGuid);
        }
        if (m_rightItemCtrl_1.m_Citem != null && m_rightItemCtrl_1.GetState() == SXEquipComItemCtr.EState.Item)
        {
            inputEquipGuid.Add(m_rightItemCtrl_1.m_Citem.ItemGuid);
        }
        if (m_rightItemCtrl_2.m_Citem != null && m_rightItemCtrl_2.GetState() == SXEquipComItemCtr.EState.Item)
        {
            inputEquipGuid.Add(m_rightItemCtrl_2.m_Citem.ItemGuid);
        }
		List<WELTATROEquipItem> itemsList = selectType == 1? m_SXData.SiXiangBagList:
													 m_SXData.SiXiangPetList;
		// Removes each matching entry from that list before the request goes out. i is stepped
		// back after RemoveAt so the element that shifts into slot i is still checked; with GUIDs
		// [a, b, c] and b selected, c moves to index 1 and is examined next.
		for (int i = 0; i < itemsList.Count; i++)
		{
			for (int j = 0; j < inputEquipGuid.Count; j++)
			{
				if (itemsList[i].ItemGuid == inputEquipGuid[j])
				{
					itemsList.RemoveAt(i);
					i--;
					break;
				}
			}
		}
		CG_NewCompound_Ask msg = new CG_NewCompound_Ask();
		msg.ItemId = m_tgtItemCompoundBase.ID;
		msg.IsEquipCompound = false;
		msg.MaterialEquip = inputEquipGuid;
		NetworkSystem.Instance.SendMessage(msg);
	}


	/// <summary>
	/// On success, plays the result effect, hides the panel effect, restarts the follow-up effect
	/// and its restore coroutine, and calls SetRightInfo, which resets the slots and recounts the
	/// material. On failure it only shows a tip.
	/// </summary>
	private void UpdateCompoundResult(GC_NewCompound_Ret vMsg)
	{
		if (vMsg.Result)
		{
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME1, m_effectContainer, 0, COMPOUND_EFFECT_NAME1, 2700, null, false);
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetDiamondCzEffectActive, false, null);
			EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
			if (PlayEffectEndCor != null)
			{
				StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
			}
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME3, m_effectContainer, 0, COMPOUND_EFFECT_NAME3, 1666, null, false);
			PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());
			GameManager.gameManager.SoundManager.PlaySoundEffect(22032, 1f);
			SetRightInfo(m_tgtItemCompoundBase);

		}
		else
		{
			MessageTipManager.ShowTips(1540);
		}
	}

	public IEnumerator WaitForNormalCZEffect()
	{
		// The 1.666 s wait matches the 1666 passed when the follow-up effect is created, and after
		// it the panel effect is switched back on.
		yield return new WaitForSeconds(1.666f);
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetDiamondCzEffectActive, true, null);
	}

	/// <summary>
	/// Answers item-change events by redrawing the current selection, except in point mode. An
	/// expandable row refills its sub grid without auto-clicking, so the current recipe stays
	/// selected if it is still listed.
	/// </summary>
	private void UpdateItem()
	{
		if (m_curMainTableItem == null)
		{
			return;
		}
		if (IsPeiShi)
		{
			return;
		}
		if (!m_curMainTableItem.IsSingle)
		{
			m_subGrid.gameObject.SetActive(true);
			m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + new Vector3(0, m_yOffset);
			List<int> menuItemIdList = GetMenuItemIdList(m_curMainTableItem);
			FillSubGrid(menuItemIdList, false);
		}
		else//这种情况属于只有一种精炼石品质
		{
			Tab_ItemCompoundBase itemCompoundBase = DataInstance<Tab_ItemCompoundBase>.Instance.GetDataById(m_curMainTableItem.m_itemCompoundType.CompoundIDList[0]);
			GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_BTN_ON_CLICK, 1f);
			SetRightInfo(itemCompoundBase);
		}
	}



	/// <summary>
	/// Awake calls this too, so the two event handlers are in place once the panel is built.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateMenPiaoCompoundResult, UpdateCompoundResult);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateItem);
	}



	/// <summary>
	/// Undoes the registrations, removes the compound effects, stops the restore coroutine and
	/// clears point mode; OnDestroy runs the same steps.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateMenPiaoCompoundResult, UpdateCompoundResult);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateItem);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
		EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
		if (PlayEffectEndCor != null)
		{
			StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
		}
		IsPeiShi = false;
	}

	public override void OnDestroy()
	{
		OnDisable();
	}
}
