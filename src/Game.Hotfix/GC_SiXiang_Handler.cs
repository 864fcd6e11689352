/*
 * Keeps the SiXiang data on the player data pool in step with server replies. The full info reply
 * replaces the worn list and the mount equipment, and the enable reply stores the suit id. The
 * equip and unequip replies move one item between a bag list and a worn slot. Type 1 items are
 * worn in SXEquipDic, keyed by position minus one, and type 2 items in SiXiangPetEquip.Equips.
 * GetSXItemComponent gives a value whose tens digit is the position and whose units digit is the
 * strength level.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

#region 四象
//四象装备信息
public class GC_SiXiangEquipInfo_Res_Handler
{
    public static void Execute(object msg)
    {
        GC_SiXiangEquipInfo_Res mMsg = msg as GC_SiXiangEquipInfo_Res;
        if (mMsg == null)
        {
            return;
        }
        // The suit id is taken from the Enabled field of the info reply, and from Result in the
        // enable reply below.
        GameManager.gameManager.PlayerDataPool.SiXiangData.SXActivityID = mMsg.Enabled;
        // Clear followed by AddRange replaces the contents of the same list object, so anything
        // holding a reference to SiXiangEquipList sees the new entries.
        GameManager.gameManager.PlayerDataPool.SiXiangData.SiXiangEquipList.Clear();
        GameManager.gameManager.PlayerDataPool.SiXiangData.SiXiangEquipList.AddRange(mMsg.EquipList);
        GameManager.gameManager.PlayerDataPool.SiXiangData.SiXiangPetEquip = mMsg.RidingEquip;
        GameManager.gameManager.PlayerDataPool.SiXiangData.SetSXEquip(mMsg);
    }
}

//开启激活四象套装ID
public class GC_SiXiangEquipEnable_Res_Handler
{
    public static void Execute(object msg)
    {
        GC_SiXiangEquipEnable_Res mMsg = msg as GC_SiXiangEquipEnable_Res;
        if (mMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.SiXiangData.SXActivityID = mMsg.Result;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSXSuitID);
    }
}

//穿戴四象
public class GC_EquipSiXiang_Res_Handler
{
    public static void Execute(object msg)
    {
        GC_EquipSiXiang_Res mMsg = msg as GC_EquipSiXiang_Res;
        if (mMsg == null)
        {
            return;
        }

        //穿戴四象成功 
        if (mMsg.OptResult == 30 || mMsg.OptResult == 29)
        {
            // Only OptResult 30 or 29 reaches this block; any other result changes nothing and
            // fires no event.
            WELTATROEquipItem tempItem = null;
            var sixiang = GameManager.gameManager.PlayerDataPool.SiXiangData;
            // The item is found by guid and returned through the out argument; tempSX supplies its
            // Type and table Id.
            var tempSX = sixiang.GetSXItemTypeByGuid(mMsg.EquipGuid, out tempItem);
            //1：角色装备，2：坐骑装备
            int tempType = tempSX.Type;
            // Type 1 uses the character bag list; any other type uses the pet list, though only
            // types 1 and 2 are acted on below.
            List<WELTATROEquipItem> tempBagEquipList = tempType == 1 ? sixiang.SiXiangBagList : sixiang.SiXiangPetList;
            int tempId = tempSX.Id;
            WELTATROEquipItem ChangedItem = null;

            if (tempType == 1)
            {
                var tempDictionary = sixiang.SXEquipDic;
                //获取4个角色身上的位置
                var tempPos = sixiang.GetSXItemComponent(tempId) / 10;

                // Example: a component of 32 gives position 3, stored under key 2 of SXEquipDic,
                // and strength level 2.
                int strengthLv = sixiang.GetSXItemComponent(tempId) % 10;
                //穿戴新四象装备
                tempBagEquipList.Remove(tempItem);
                //替换位置
                tempDictionary[tempPos - 1].Add(tempItem);

                // The new item is already in the slot before this scan, so the scan meets it too.
                // Its guid equals EquipGuid, so it stays. Any other item in the same slot with the
                // same strength level is moved back to the bag, which swaps the old piece out. The
                // outer loop uses i as a dictionary key and stops after key tempPos - 1.
                for (int i = 0; i < tempDictionary.Count; i++)
                {
                    if (i == tempPos - 1) //第一层级
                    {
                        //同一位置交换
                        for (int j = 0; j < tempDictionary[i].Count; j++)
                        {
                            // Only the units digit, the strength level, is compared; the position
                            // is already fixed by the slot being scanned.
                            if (strengthLv == sixiang.GetSXItemComponent(tempDictionary[i][j].ItemId) % 10)
                            {
                                ChangedItem = tempDictionary[i][j];
                                //交换不是同一id，否则瞎几把交换
                                if (tempDictionary[i][j].ItemGuid != mMsg.EquipGuid)
                                {
                                    tempDictionary[i].Remove(ChangedItem);
                                    tempBagEquipList.Add(ChangedItem);
                                    // Remove shifts the later items down by one, so j is stepped
                                    // back to read the same index again; without this the next
                                    // item would be skipped.
                                    j--;
                                }
                            }
                        }
                        break;
                    }
                }
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSXBagList);
            }
            else if (tempType == 2)
            {
                var tempRidingData = sixiang.SiXiangPetEquip;
                //获取4个坐骑
                var tempPos = sixiang.GetSXItemComponent(tempId) / 10;

                int strengthLv = sixiang.GetSXItemComponent(tempId) % 10;

                //穿戴坐骑四象装备
                tempBagEquipList.Remove(tempItem);
                //替换位置
                tempRidingData.Equips.Add(tempItem);

                // The mount branch follows the character branch but uses a single list. The
                // position from the tens digit is not used here, and only the strength level
                // decides which worn item is swapped back into the pet bag.
                for (int i = 0; i < tempRidingData.Equips.Count; i++)
                {
                    if (strengthLv == sixiang.GetSXItemComponent(tempRidingData.Equips[i].ItemId) % 10)
                    {
                        ChangedItem = tempRidingData.Equips[i];
                        //交换不是同一id，否则瞎几把交换
                        if (tempRidingData.Equips[i].ItemGuid != mMsg.EquipGuid)
                        {
                            tempRidingData.Equips.Remove(ChangedItem);
                            tempBagEquipList.Add(ChangedItem);
                            // Same reason as in the character branch: after a Remove, the index is
                            // stepped back so the item that moved into this place is still
                            // checked.
                            i--;
                        }
                    }
                }
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSXPetBagList);
            }
        }
    }
}

//卸载四象
public class GC_UnequipSiXiang_Res_Handler
{
    public static void Execute(object msg)
    {
        GC_UnequipSiXiang_Res mMsg = msg as GC_UnequipSiXiang_Res;
        if (mMsg == null)
        {
            return;
        }

        //卸载成功
        if (mMsg.OptResult == 0)
        {
            // Only OptResult 0 changes state, but the pet bag event at the end of Execute fires
            // for every result and again after either branch.
            WELTATROEquipItem tempItem = null;
            var sixiang = GameManager.gameManager.PlayerDataPool.SiXiangData;
            //1：角色装备，2：坐骑装备
            var tempSX = sixiang.GetSXEquipItemTypeByGuid(mMsg.EquipGuid, out tempItem);
            // The lookup here is GetSXEquipItemTypeByGuid, not the GetSXItemTypeByGuid used when
            // equipping; it fills tempItem and tempSX the same way.
            int tempType = tempSX.Type;

            List<WELTATROEquipItem> tempBagEquipList = tempType == 1 ? sixiang.SiXiangBagList : sixiang.SiXiangPetList;
            int tempId = tempSX.Id;
            WELTATROEquipItem ChangedItem = null;

            if (tempType == 1)
            {
                Dictionary<int, List<WELTATROEquipItem>> tempDictionary = sixiang.SXEquipDic;
                //获取4个角色身上的位置
                var tempPos = sixiang.GetSXItemComponent(tempId) / 10;

                int strengthLv = sixiang.GetSXItemComponent(tempId) % 10;

                //卸载背包四象装备
                tempBagEquipList.Add(tempItem);
                //替换位置
                tempDictionary[tempPos - 1].Remove(tempItem);

                // After the unequipped item leaves the slot, the scan checks the items that remain
                // at the same position. An item with the same strength level and another guid
                // stays in the slot and is removed from the bag list. Nothing is removed from the
                // slot list here, so no index adjustment is needed.
                for (int i = 0; i < tempDictionary.Count; i++)
                {
                    if (i == tempPos - 1) //第一层级
                    {
                        //同一位置交换
                        for (int j = 0; j < tempDictionary[i].Count; j++)
                        {
                            if (strengthLv == sixiang.GetSXItemComponent(tempDictionary[i][j].ItemId) % 10)
                            {
                                ChangedItem = tempDictionary[i][j];
                                //交换不是同一id，否则瞎几把交换
                                if (tempDictionary[i][j].ItemGuid != mMsg.EquipGuid)
                                {
                                    // The item was read from this same list, so Contains is true
                                    // and the Add is skipped while the list is unchanged.
                                    if (!tempDictionary[i].Contains(ChangedItem))
                                    {
                                        tempDictionary[i].Add(ChangedItem);
                                    }
                                    tempBagEquipList.Remove(ChangedItem);
                                }
                            }
                        }
                        break;
                    }
                }
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSXBagList);
            }
            else if (tempType == 2)
            {
                var tempRidingData = sixiang.SiXiangPetEquip;
                //获取4个坐骑
                var tempPos = sixiang.GetSXItemComponent(tempId) / 10;

                int strengthLv = sixiang.GetSXItemComponent(tempId) % 10;

                //卸载坐骑身上的四象装备
                tempBagEquipList.Add(tempItem);
                //替换位置
                tempRidingData.Equips.Remove(tempItem);

                // The same post-removal scan is run on the mount's single equipment list, matching
                // on strength level alone.
                for (int i = 0; i < tempRidingData.Equips.Count; i++)
                {
                    if (strengthLv == sixiang.GetSXItemComponent(tempRidingData.Equips[i].ItemId) % 10)
                    {
                        ChangedItem = tempRidingData.Equips[i];
                        //交换不是同一id，否则瞎几把交换
                        if (tempRidingData.Equips[i].ItemGuid != mMsg.EquipGuid)
                        {
                            if (!tempRidingData.Equips.Contains(ChangedItem))
                            {
                                tempRidingData.Equips.Add(ChangedItem);
                            }
                            tempBagEquipList.Remove(ChangedItem);
                        }
                    }
                }
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSXPetBagList);
            }
        }
        // Fires whatever OptResult was, so the pet bag view refreshes even after a failed unequip
        // or a type-1 change.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSXPetBagList);
    }
}
#endregion
