/*
 * Decides whether various reward and purchase features should show a red-dot hint. It does this by
 * reading packed integers from mission data, rows from `DataInstance` tables and fields of the
 * player data pool. Mission values come in two layouts: bitmasks, where a set bit marks a fetched
 * stage or reward, and day stamp × 100 + count, where the last two decimal digits hold a count.
 * Most checks only return a bool. `CheckDestinyRedPoint` adds or removes a red point and fires a
 * bottom-menu event. `CheckShouChongRedPoint` caches activity ids in `SCLst` on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using GCGame;
using GCGame.Table;


public partial class UpAndRedPointManager
{
	#region NewFirstRecharge
	/// <summary>
	/// True only when the gift's RMB product has a positive purchase record and bit `MDIndex` of
	/// the `EMD_ChongJiGiftAward` mask is still clear. For example, `MDIndex` 3 with mask 0b0101
	/// gives an unfetched, bought gift. A `RmbId` of 0 or less, or a missing RMB row, leaves
	/// `rmbStatus` at 0, so the result is false.
	/// </summary>
	private bool HasBuyAndNoGet(Tab_ChongJiGift vTab)
	{
		int vMotherBit = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_ChongJiGiftAward);
		bool isNoFetch = (vMotherBit & (1 << vTab.MDIndex)) == 0;

		int rmbStatus = 0;
		if (vTab.RmbId > 0)
		{
			Tab_RMB rmbNode = DataInstance<Tab_RMB>.Instance.GetDataById(vTab.RmbId);
			if (rmbNode != null)
			{
				rmbStatus = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmbNode.MDId);
			}
		}

		bool isCharged = rmbStatus > 0;
		return isCharged && isNoFetch;
	}

	/// <summary>
	/// Rows with `Id` below 10 are skipped. Any remaining row that is unbought, or bought with its
	/// award bit still clear, returns false at once. True means every such row was bought and
	/// fetched, and is also the result when no row has `Id` 10 or more.
	/// </summary>
	public bool HasBiChongAllBuyAndGet()
	{
		List<Tab_ChongJiGift> tabList = DataInstance<Tab_ChongJiGift>.Instance.ListData;
		Tab_ChongJiGift curTab = null;
		for (int i = 0; i < tabList.Count; i++)
		{
			if (tabList[i].Id < 10)
				continue;
			curTab = tabList[i];
			if (BiChongHasBuy(curTab))
			{
				int vMotherBit = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_ChongJiGiftAward);
				bool flag = (vMotherBit & (1 << curTab.MDIndex)) == 0;
				if (flag)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Same purchase test as in `HasBuyAndNoGet`, without looking at the award bit.
	/// </summary>
	private bool BiChongHasBuy(Tab_ChongJiGift vTab)
	{
		int rmbStatus = 0;
		if (vTab.RmbId > 0)
		{
			Tab_RMB rmbNode = DataInstance<Tab_RMB>.Instance.GetDataById(vTab.RmbId);
			if (rmbNode != null)
			{
				rmbStatus = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmbNode.MDId);
			}
		}

		return rmbStatus > 0;
	}
	#endregion

	#region NewFirstRecharge
	/// <summary>
	/// For each id in `m_NewRechargeTabId`, the stage is `ID % 100 + 1`. For example, row 102 gives
	/// stage 3, which needs total recharge of at least `Param`, bit 3 of the row's mission mask
	/// clear, and at least 2 calendar days since the first recharge. The first row meeting all
	/// three returns true. Ids with no table row are skipped.
	/// </summary>
	public bool NewFirstRedPoint()
	{
		int _curStage = -1;
		int curRechargeMoney = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_TotalRMBRechargeMoney);
		DateTime curTime = ServerTimeHelper.GetCurDateTime();
		// `FirstRechargeTime` is read as ticks. Only the date parts are subtracted, so a recharge
		// late one evening already counts as 1 day the next morning.
		int days = (curTime.Date - new DateTime(GameManager.gameManager.PlayerDataPool.FirstRechargeTime).Date).Days;
		
		for (int i = 0; i < m_NewRechargeTabId.Length; i++)
		{

			Tab_OperationActivityGift operationTab = DataInstance<Tab_OperationActivityGift>.Instance.GetDataById(m_NewRechargeTabId[i]);
			if (operationTab != null)
			{
				_curStage = operationTab.ID % 100 + 1;
				if (curRechargeMoney >= operationTab.Param)
				{
					int stageNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)operationTab.MDId);

					if (((stageNum & (1 << _curStage)) == 0) && (days >= _curStage-1))
					{
						return true;
					}

				}
			}
		}


		return false;
	}

	#endregion

	#region BaiWanHaoLi

	/// <summary>
	/// Type 1 rows compare character level with `charLv`, and type 2 rows compare
	/// `EMD_TotalLoginDays` with `charLv`. Other types are ignored. True at the first reached row
	/// whose id is not yet in `BaiWanHaoLiRewardList`.
	/// </summary>
	public bool BaiWanHaoLiRedPoint()
	{
		List<Tab_BaiWanHaoLi> tabList = DataInstance<Tab_BaiWanHaoLi>.Instance.ListData;

		for (int i = 0; i < tabList.Count; i++)
		{
			if (tabList[i].type == 1)
			{
				if(GameManager.gameManager.PlayerDataPool.AttrData.Level >= tabList[i].charLv && !HasGot(tabList[i]))
				{
					return true;
				}
			}
			else if (tabList[i].type == 2)
			{
				if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_TotalLoginDays) >= tabList[i].charLv && !HasGot(tabList[i]))
				{
					return true;
				}
			}
		}

		return false;
	}

	private bool HasGot(Tab_BaiWanHaoLi vCurTab)
	{
		if (vCurTab == null) return false;
		return GameManager.gameManager.PlayerDataPool.BaiWanHaoLiRewardList.Contains(vCurTab.Id);
	}
	#endregion

	#region GMHaoLi

	/// <summary>
	/// Gathers the rows whose `MenPai` equals the main player's. `hasTwoGiftGet` stays true only if
	/// every reward item of those rows appears in `RewList`. The hint shows when at least one
	/// reward is missing and the integral is at least 3000. With no matching rows the result is
	/// false.
	/// </summary>
	public bool GMHaoLiRedPoint()
	{
		GC_QianKunDuoBao duoBaoData = GameManager.gameManager.PlayerDataPool.GMHaoLiData;
		if (duoBaoData == null)
			return false;

		List<Tab_QianKunDuoBaoBase1> menpaiTabList = new List<Tab_QianKunDuoBaoBase1>();
		List <Tab_QianKunDuoBaoBase1> tabList = DataInstance<Tab_QianKunDuoBaoBase1>.Instance.ListData;

		for (int i = 0; i < tabList.Count; i++)
		{
			if (tabList[i].MenPai == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
				menpaiTabList.Add(tabList[i]);
		}
		bool hasTwoGiftGet = true;
		for (int i = 0; i < menpaiTabList.Count; i++)
		{
			for (int j = 0; j < menpaiTabList[i].RewItemListList.Count; j++)
			{
				if (!duoBaoData.DuoBaoData.RewList.Contains(menpaiTabList[i].RewItemListList[j]))
					hasTwoGiftGet = false;
			}
		}

		// This reads the same `GMHaoLiData` object already null-checked as `duoBaoData`.
		int curIntegral = GameManager.gameManager.PlayerDataPool.GMHaoLiData.DuoBaoData.Integral;

		return !hasTwoGiftGet && curIntegral >= 3000;
	}

	#endregion
#region 新的合击的红点

	/// <summary>
	/// Level-up rows are keyed `Id * 10000 + level`, so badge 5 at level 3 looks up key 50004 for
	/// its next level. Owned badges are tested first. Badges not in `checkList` are then tested
	/// against their level-1 key `Id * 10000 + 1`, but only if no upgrade was affordable.
	/// "Affordable" means the backpack count is at least `CostItemCount`. The Hebi open flag is
	/// read first but applied only in the final AND.
	/// </summary>
	public bool CheckHuiJiRedPoint()
	{
		List<int> checkList = new List<int>();
		bool upConditionOk = false;
		List<WELTATROGoldenBadgeData> hjData = GameManager.gameManager.PlayerDataPool.HuiJiData;
		bool isopen = GCGame.BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (ushort)Shark.EFunctionOpened.Hebi);
		checkList.Clear();
		//检查已激活 的合击是否有同合击升级的条件
		for (int i = 0; i < hjData.Count; i++)
		{
			int include_level = hjData[i].Id * 10000;
			checkList.Add(hjData[i].Id);
			int target_level = hjData[i].Level;
			Tab_GoldenBadgeLevelUp upItem = DataInstance<Tab_GoldenBadgeLevelUp>.Instance.GetDataById(target_level+1+include_level);

			if (upItem != null)
			{
				int haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(upItem.CostItemId);
				int needCount = upItem.CostItemCount;
				if (haveCount>=needCount)
				{
					upConditionOk = true;
				}
			}

		}

		//检查未激活 的合击是否有激活的条件
		if(upConditionOk == false)
		{
			List<Tab_GoldenBadgeBase> allList = DataInstance<Tab_GoldenBadgeBase>.Instance.ListData;
			for (int i = 0; i < allList.Count; i++)
			{
				if (!checkList.Contains(allList[i].Id))
				{
					Tab_GoldenBadgeLevelUp upItem = DataInstance<Tab_GoldenBadgeLevelUp>.Instance.GetDataById(allList[i].Id * 10000+1);
					if (upItem != null)
					{
						int hasCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(upItem.CostItemId);
						int needCount = upItem.CostItemCount;
						if (hasCount >= needCount)
						{
							upConditionOk = true;
						}
					}
				}
			}
		}
		return upConditionOk && isopen ;
	}

#endregion
	/// <summary>
	/// When the Destiny function bit is not set, it returns without touching the red point and
	/// without firing the event. Otherwise, any of the three `IsMeetCondition` checks above 0 adds
	/// the `Type_DestinyUI` point, else it is deleted. The bottom-menu event fires in both cases.
	/// </summary>
	public void CheckDestinyRedPoint()
	{
		if (!GCGame.BitOperator.GetBitFlag((GameManager.gameManager.PlayerDataPool.m_FunctionOpen), (ushort)Shark.EFunctionOpened.Destiny))
		{
			return;
		}
		if (DestinyUI_NatalChart.IsMeetCondition() > 0 ||
		DestinyUI_Galaxy.IsMeetCondition() > 0 ||
		DestinyUI_Spirit.IsMeetCondition() > 0)
		{
			AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_DestinyUI);
		}
		else
		{
			DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_DestinyUI);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
	}

	#region Timer

	public enum ESelectType
	{
		RedPoint,
		LevelMission,
		ItemMission
	}

	#endregion

	#region VipDaily

	/// <summary>
	/// `EMD_VipDailyGiftNew` packs the last claim stamp × 100 + claimed tab id. For example,
	/// 1234507 splits into stamp 12345 and tab 7. True when the stamp from `CheckRefreshTime` is
	/// above the stored stamp, when the current tab's `ID` exceeds the stored tab id, or when
	/// `HasFirstCanGet` finds an unclaimed tab.
	/// </summary>
	public bool CanGetDaily()
	{
		int daysLast = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Daily);
		int VipDailyGiftStatus = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_VipDailyGiftNew);
		int VipDailyLast = VipDailyGiftStatus / 100;
		int TabVipIdGot = VipDailyGiftStatus % 100;

		return ((VipDailyLast < daysLast) || GetCurrentTab().ID > TabVipIdGot || HasFirstCanGet());
	}

	/// <summary>
	/// Scans from the end and returns the last row, in list order, whose `Exp` is at or below the
	/// character level (`AttrData.Level`). Returns null when no row qualifies.
	/// </summary>
	private Tab_VIPLevelPower GetCurrentTab()
	{
		Tab_VIPLevelPower ct = null;
		List<Tab_VIPLevelPower> data = DataInstance<Tab_VIPLevelPower>.Instance.ListData;
		for (int i = data.Count - 1; i >= 0; i--)
		{
			if (data[i].Exp <= GameManager.gameManager.PlayerDataPool.AttrData.Level)
			{
				ct = data[i];
				break;
			}
		}
		return ct;
	}

	private bool HasFirstCanGet()
	{
		List<Tab_VIPLevelPower> data = DataInstance<Tab_VIPLevelPower>.Instance.ListData;
		for (int i = 0; i < data.Count; i++)
		{
			// Tab `ID` n maps to bit n-1 of `EMD_VipDailyGiftGetFlag`, so tab 1 is bit 0.
			// `GetCurrentTab` is evaluated again on every iteration.
			if (data[i].ID <= GetCurrentTab().ID)
			{
				int vipCanBitGot = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_VipDailyGiftGetFlag);

				if ((vipCanBitGot & (1<< (data[i].ID - 1))) == 0)
				{
					return true;
				}
			}
		}
		return false;
	}

	#endregion

	#region VIPCard

	/// <summary>
	/// Collects rows with `RMBID` other than -1, in reverse table order. True as soon as any of
	/// them has reached its purchase limit, since `CanBuyItemByRefresh` is then false. Otherwise it
	/// falls back to the VIP level test.
	/// </summary>
	public bool HasBuyVipCard()
	{
		List<Tab_VIPPower> vipTabList = new List<Tab_VIPPower>();
		List<Tab_VIPPower> wholeList = DataInstance<Tab_VIPPower>.Instance.ListData;

		//筛选出
		for (int i = wholeList.Count - 1; i >= 0; i--)
		{
			if (wholeList[i].RMBID != -1)
				vipTabList.Add(wholeList[i]);
		}

		for (int i = 0 ; i < vipTabList.Count; i++)
		{
			if (!CanBuyItemByRefresh(vipTabList[i].RMBID))
				return true;
		}

		return HasBuyVIP();
	}

	/// <summary>
	/// False when `VipLvl` is below 1, or exactly 1 while `EMF_VipProbationFlag` is set. True
	/// otherwise.
	/// </summary>
	private bool HasBuyVIP()
	{
		bool hasStop = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMF_VipProbationFlag);
		if (GameManager.gameManager.PlayerDataPool.VipLvl < 1 ||
	(hasStop && GameManager.gameManager.PlayerDataPool.VipLvl == 1))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Starts from `canBuy = true`, and a missing RMB row returns false. For every limited refresh
	/// type, a negative `MDId` makes it false. `Limit`, `NoOpen` and unknown types stay true.
	/// </summary>
	private bool CanBuyItemByRefresh(int vCurRMBID)
	{
		Tab_RMB rmbItemTab = DataInstance<Tab_RMB>.Instance.GetDataById(vCurRMBID);
		if (rmbItemTab == null)
			return false;

		bool canBuy = true;
		int hasBuyCount = -1;
		int mdDayTime = -1;

		int refreshType = rmbItemTab.RefreshType;
		switch (refreshType)
		{
			case (int)Shark.ERefreshType.Daily:
				if (rmbItemTab.MDId < 0)
				{
					canBuy = false;
				}
				else
				{
					int targetNum = rmbItemTab.LimitValue;
					hasBuyCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmbItemTab.MDId);

					// The record counts for the current period only when `hasBuyCount / 100`
					// equals the value `CheckRefreshTime` returns. The last two digits are then
					// compared with `LimitValue`. For example, record 1234503 with `LimitValue` 3
					// blocks buying if 12345 matches.
					mdDayTime = TimeCheckHelp.CheckRefreshTime(hasBuyCount / 1000, ERefreshType.Daily);
					if (hasBuyCount / 100 == mdDayTime)
					{
						int checkStageNum = hasBuyCount % 100;
						if (checkStageNum >= rmbItemTab.LimitValue)
						{
							canBuy = false;
						}
					}
				}
				break;
			case (int)ERefreshType.Weekly:
				if (rmbItemTab.MDId < 0)
				{
					canBuy = false;
				}
				else
				{
					int targetNum = rmbItemTab.LimitValue;
					hasBuyCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmbItemTab.MDId);
					mdDayTime = TimeCheckHelp.CheckRefreshTime(hasBuyCount / 1000, ERefreshType.Weekly);
					if (hasBuyCount / 100 == mdDayTime)
					{
						int checkStageNum = hasBuyCount % 100;
						if (checkStageNum >= rmbItemTab.LimitValue)
						{
							canBuy = false;
						}
					}
				}
				break;
			case (int)ERefreshType.Month:
				if (rmbItemTab.MDId < 0)
				{
					canBuy = false;
				}
				else
				{
					int targetNum = rmbItemTab.LimitValue;
					hasBuyCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmbItemTab.MDId);

					mdDayTime = TimeCheckHelp.CheckRefreshTime(hasBuyCount / 1000, ERefreshType.Month);
					if (hasBuyCount / 100 == mdDayTime)
					{
						int checkStageNum = hasBuyCount % 100;
						if (checkStageNum >= rmbItemTab.LimitValue)
						{
							canBuy = false;
						}
					}
				}
				break;
			// `ForEver` and `Activity` compare the raw mission value with `LimitValue`, with no
			// period check.
			case (int)ERefreshType.ForEver:
			case (int)ERefreshType.Activity:
				if (rmbItemTab.MDId < 0)
				{
					canBuy = false;
				}
				else
				{
					int targetNum = rmbItemTab.LimitValue;
					hasBuyCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmbItemTab.MDId);
					if (hasBuyCount >= rmbItemTab.LimitValue)
					{
						canBuy = false;
					}
				}
				break;
			case (int)ERefreshType.Limit:
			case (int)ERefreshType.NoOpen:
				break;
			default:
				break;
		}

		return canBuy;
	}
	#endregion

	#region FirstRecharge

	/// <summary>
	/// 首冲活动
	/// </summary>
	public bool CheckShouChongRedPoint()
	{
		// `SCLst` is filled once with the ids of `Type_FirRecharge` rows. If the table has none,
		// the scan repeats on every call. Then true at the first id whose prize can be taken.
		if (SCLst.Count <= 0)
		{
			List<Tab_OperationActivityGift> tabList = DataInstance<Tab_OperationActivityGift>.Instance.ListData;
			for (int i = 0; i < tabList.Count; i++)
			{
				if ((int)EOperationActivityType.Type_FirRecharge == tabList[i].Type)
				{
					SCLst.Add(tabList[i].ID);
				}
			}
		}
		for (int i = 0; i < SCLst.Count; i++)
		{
			int id = SCLst[i];
			if (CanGetSCActPrize(SCLst[i]))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 是否能领取首冲活动奖励
	/// </summary>
	public bool CanGetSCActPrize(int oActId)
	{
		// Rows sold through RMB can be claimed only when the purchase limit is reached, the daily
		// stamp has moved past the stored one, and the stored count plus one equals the stage.
		// Other rows need total recharge of at least `Param`, the stage bit clear, and calendar
		// days since the first recharge of at least `oActId % 10`. For example, id 102 needs bit 3
		// clear and at least 2 days.
		Tab_OperationActivityGift OAGD = DataInstance<Tab_OperationActivityGift>.Instance.GetDataById(oActId);
		if (OAGD == null)
			return false;

		DateTime curTime = ServerTimeHelper.GetCurDateTime();
		int days = (curTime.Date - new DateTime(GameManager.gameManager.PlayerDataPool.FirstRechargeTime).Date).Days;

		int _curStage = OAGD.ID % 100 + 1;
		bool rbool = false;

		/* MDNormal      过去领取状态 数存储       每过(数字/100)天的每1天 需要判断 是否领取记录 */
		/* byte0           byte1         byte2        byte3    */
		/* 00000000     00000000     00000000    00000001 */
		int vMotherBit = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)OAGD.MDId);
		// The mission value is read as day stamp × 100 + claimed count. `curNum` is the count
		// taken from the last two digits.
		int dayStampLast = vMotherBit / 100;
		int dayStampNow = TimeCheckHelp.CheckRefreshTime(dayStampLast, ERefreshType.Daily);

		int curNum = vMotherBit % 100;

		Tab_RMB rmbTab;
		if (IsBuyRMB(OAGD, out rmbTab))
		{
			if (CanBuyItemByRefresh(rmbTab.ID))
			{
				rbool = false;
			}
			else
			{
				if (dayStampNow > dayStampLast && 
					curNum + 1 == _curStage)
				{
					rbool = true;
				}
			}


		}
		else
		{
			if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_TotalRMBRechargeMoney) >= OAGD.Param &&
				(vMotherBit & (1 << _curStage)) == 0 && days >= oActId % 10)
			{
				rbool = true;
			}
		}

		return rbool;
	}

	/// <summary>
	/// Only rows with `BuyType` 1, an `RMBID` other than -1 and an existing RMB row return true. In
	/// every other case `vdate` is null.
	/// </summary>
	private bool IsBuyRMB(Tab_OperationActivityGift vOperTab, out Tab_RMB vdate)
	{
		vdate = null;
		if (vOperTab == null)
			return false;

		if (vOperTab.BuyType == 1 && vOperTab.RMBID != -1)
		{
			Tab_RMB rmbTab = DataInstance<Tab_RMB>.Instance.GetDataById(vOperTab.RMBID);
			if (rmbTab != null)
			{
				vdate = rmbTab;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// `result` reflects the last row that set it, or an earlier `break`. `isAllCharged` compares
	/// total recharge with the `Param` of the last collected row.
	/// </summary>
	public bool FirstRechargeHasAllBuyAndGet()
	{
		bool result = false;
		List<Tab_OperationActivityGift> vRechargeTabList = new List<Tab_OperationActivityGift>();
		Tab_OperationActivityGift vCurTab = null;
		List<Tab_OperationActivityGift> tabList = DataInstance<Tab_OperationActivityGift>.Instance.ListData;
		for (int i = 0; i < tabList.Count; i++)
		{
			if ((int)EOperationActivityType.Type_FirRecharge == tabList[i].Type)
			{
				vRechargeTabList.Add(tabList[i]);
			}
		}

		int vMotherBit = 0;
		int vCanGetBit = 0;
		bool isAllCharged = false;
		isAllCharged = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_TotalRMBRechargeMoney) >= vRechargeTabList[vRechargeTabList.Count - 1].Param;

		DateTime curTime = ServerTimeHelper.GetCurDateTime();
		int days = (curTime.Day - new DateTime(GameManager.gameManager.PlayerDataPool.FirstRechargeTime).Day);


		for (int i = 0; i < vRechargeTabList.Count; i++)
		{
			if (vRechargeTabList[i].Type == (int)EOperationActivityType.Type_FirDailyRecharge)
			{
				vCurTab = vRechargeTabList[i];
				Tab_RMB rmbTab;
				if (IsBuyRMB(vRechargeTabList[i], out rmbTab))
				{
					vMotherBit = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurTab.MDId);
					vCanGetBit = (vCurTab.ID % 100) + 1;
					// A daily-recharge row counts as done only when its purchase limit is reached
					// and the stored count (value % 100) equals its stage.
					if (!CanBuyItemByRefresh(rmbTab.ID))
					{
						if (((vMotherBit % 100) == vCanGetBit))
						{
							result = true;
						}
						else
						{
							result = false;
						}
					}
					else
					{
						result = false;
					}

				}
				else
				{
					result = false;
				}
			}
			else if (vRechargeTabList[i].Type == (int)EOperationActivityType.Type_FirRecharge)
			{
				vCurTab = vRechargeTabList[i];
				vCanGetBit = (vCurTab.ID % 100) + 1;
				// `hasGot` is true when the stage bit is clear, meaning the stage is not yet
				// fetched. In that case the loop stops with false. Set bits give true, but only
				// while `isAllCharged` holds; otherwise the row leaves `result` unchanged.
				bool hasGot = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurTab.MDId) & (1 << vCanGetBit)) == 0;
				if (isAllCharged)
				{
					if (hasGot)
					{
						result = false;
						break;
					}
					else
					{
						result = true;
					}
				}
			}
		}

		return result;
	}

	public bool CanShowGetTip()
	{
		bool flag = false;

		Tab_OperationActivityGift firstTab = null;

		// Unlike the other day counts, this uses whole elapsed days between the two times rather
		// than calendar dates.
		int curday = (ServerTimeHelper.GetCurDateTime() - new DateTime(GameManager.gameManager.PlayerDataPool.FirstRechargeTime)).Days;

		List<Tab_OperationActivityGift> vRechargeTabList = new List<Tab_OperationActivityGift>();
		List<Tab_OperationActivityGift> tabList = DataInstance<Tab_OperationActivityGift>.Instance.ListData;

		for (int i = 0; i < tabList.Count; i++)
		{
			if ((int)EOperationActivityType.Type_FirRecharge == tabList[i].Type)
			{
				vRechargeTabList.Add(tabList[i]);
			}
		}


		for (int i = 0; i < vRechargeTabList.Count; i++)
		{
			if (vRechargeTabList[i].Type == (int)EOperationActivityType.Type_FirRecharge)
			{
				firstTab = vRechargeTabList[i];


				bool isCharged = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)EMissionDataId.EMD_TotalRMBRechargeMoney) >= firstTab.Param;

				if (isCharged)
				{
					// A charged row whose own stage bit is still clear stops the check with false.
					if((GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)firstTab.MDId) & (1 << (firstTab.ID % 100 + 1))) == 0)
					{
						return false;
					}

					// For row 101 (stage 2) with `curday` 1, this looks at row 102 and tests its
					// stage bit 3. A missing next row returns false, and a clear bit returns true.
					if(curday < (firstTab.ID % 100 + 1))
                    {
						Tab_OperationActivityGift secTab = DataInstance<Tab_OperationActivityGift>.Instance.GetDataById(firstTab.ID + 1);
						if (secTab == null)
							return false;


						bool hasGot = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)secTab.MDId) & (1 << (secTab.ID % 100 + 1))) == 0;

						if (isCharged && hasGot)
						{
							flag = true;
							break;
						}
					}
				}

			}
		}

		return flag;
	}
	#endregion

	#region DzgDraw
	/// <summary>
	/// Only reward rows whose `Index` equals the server's `DZGDrawActivityIndex` are checked.
	/// `RewardIndex` n maps to bit n-1 of `EMD_RongYaoLotteryGeRewardId`, so index 4 is bit 3. True
	/// when some row's bit is clear and the `EMD_RongYaoLotteryCount` value reaches its
	/// `PointLimit`.
	/// </summary>
	public bool CheckDZGDrawRed()
    {
		int markData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMD_RongYaoLotteryGeRewardId);
		int curJiFen = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMD_RongYaoLotteryCount);


		List<Shark.Tab_RongYaoLotteryReward> rewardDatas = new List<Tab_RongYaoLotteryReward>();
		int sameId = GameManager.gameManager.ServerCfg.DZGDrawActivityIndex;
		List<Shark.Tab_RongYaoLotteryReward> datas = Shark.DataInstance<Shark.Tab_RongYaoLotteryReward>.Instance.ListData;

		for (int i = 0; i < datas.Count; i++)
		{
			if(datas[i].Index == sameId)
            {
				rewardDatas.Add(datas[i]);
			}
		}

		for (int i = 0; i < rewardDatas.Count; i++)
		{

			if ((markData & (1 << ((rewardDatas[i].RewardIndex - 1)))) == 0 &&
				curJiFen >= rewardDatas[i].PointLimit)
			{
				return true;
			}
	}
		return false;
}
#endregion

#region MonsterAdvent    
private enum EStageType
    {
        Type_Opened,
        Type_CanOpen,
        Type_NoOpen
    }

#endregion

}
