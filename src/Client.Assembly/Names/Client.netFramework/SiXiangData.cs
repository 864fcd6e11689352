/*
 * Caches one equip feature's player data: bag items, equipped sets, the pet (riding) set, derived
 * button id lists and a request-ready CItem list. SetSXEquip replaces the equipped data from a
 * GC_SiXiangEquipInfo_Res. SetSXBagCItemList rebuilds the CItem list from the bag, and
 * GetSXBtnList fills the suit and JieLvl button ids from Tab_SixiangEquipAttr. The other methods
 * find items by GUID across the bag, pet and equipped lists, or read single Tab_SixiangEquipAttr
 * columns by item id. Component is split by digits: Component / 10 gives the suit button id, and
 * Component % 10 gives the equip slot.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// 思乡面板数据
/// </summary>
public class SiXiangData
{
    private List<WELTATROEquipItem> m_siXiangBagList;   //思乡背包数据
    /// <summary>
    /// The setters replace the list reference wholesale. The lookups and DeleteItem then work on
    /// whatever list was assigned.
    /// </summary>
    public List<WELTATROEquipItem> SiXiangBagList
    {
        get { return m_siXiangBagList; }
        set { m_siXiangBagList = value; }
    }

    private List<SiXiangEquipList> m_siXiangEquipList;   //思乡装备数据
    public List<SiXiangEquipList> SiXiangEquipList
    {
        get { return m_siXiangEquipList; }
        set { m_siXiangEquipList = value; }
    }


    private SiXiangEquipList m_siXiangPetEquip;   //思乡宠物装备数据
    public SiXiangEquipList SiXiangPetEquip
    {
        get { return m_siXiangPetEquip; }
        set { m_siXiangPetEquip = value; }
    }

    private List<WELTATROEquipItem> m_SXPetEquipList;
    public List<WELTATROEquipItem> SiXiangPetList
    {
        get { return m_SXPetEquipList; }
        set { m_SXPetEquipList = value; }
    }


    private List<int> m_GetSXSuitBtnList;
    public List<int> SXSuitBtnList
    {
        get { return m_GetSXSuitBtnList; }
    }

    private List<int> m_GetSXJieBtnList;
    public List<int> SXJieBtnList
    {
        get { return m_GetSXJieBtnList; }
    }


    /// <summary>
    /// Keyed by each equipped set's position in the last response, as filled by SetSXEquip.
    /// </summary>
    private Dictionary<int, List<WELTATROEquipItem>> m_SXEquipDic;
   public Dictionary<int, List<WELTATROEquipItem>> SXEquipDic
   {
       get { return m_SXEquipDic; }
   }

   /// <summary>
   /// Starts at 0 and is overwritten from the response's Enabled field in SetSXEquip.
   /// </summary>
   private int m_SXActivityID;
   public int SXActivityID
   {
       get { return m_SXActivityID; }
       set { m_SXActivityID = value; }
   }

   private List<CItem> m_sxCitemList;

   public List<CItem> SXCItemList
   {
       get { return m_sxCitemList; }
       set { m_sxCitemList = value; }
   }

    /// <summary>
    /// Every collection and the pet equip set start as new objects, so the bag and list loops can
    /// run before any server data arrives.
    /// </summary>
    public SiXiangData()
    {
        m_SXActivityID = 0;
        m_GetSXSuitBtnList = new List<int>();
        m_GetSXJieBtnList = new List<int>();
        m_SXEquipDic = new Dictionary<int, List<WELTATROEquipItem>>();
        m_siXiangBagList = new List<WELTATROEquipItem>();
        m_siXiangEquipList = new List<SiXiangEquipList>();
        m_sxCitemList = new List<CItem>();
        m_siXiangPetEquip = new SiXiangEquipList();
        m_SXPetEquipList = new List<WELTATROEquipItem>();
    }

   /// <summary>
   /// 获取思乡部件，就几种取值说明请查看表Tab_SixiangEquipAttr
   /// </summary>
   /// <param name="itemId"></param>
   /// <returns></returns>
   public int GetSXItemComponent(int itemId)
   {
       // Returns -1 when the item has no row; GetSXItemJie does the same. The star count and type
       // lookups fall back to 0 instead.
       var tabData =DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(itemId);
       if (tabData == null)
       {
           return -1;
       }
       return tabData.Component;
   }

   /// <summary>
   /// 获取季的命令
   /// </summary>
   /// <param name="itemId"></param>
   /// <returns></returns>
   public int GetSXItemJie(int itemId)
   {
       var tabData = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(itemId);
       if (tabData == null)
       {
           return -1;
       }
       return tabData.JieLvl;
   }

   /// <summary>
   /// 获取装备附加属性的值
   /// </summary>
   /// <param name="itemId"></param>
   /// <returns></returns>
   public int GetSXItemStarCount(int itemId)
   {
       var tabData = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(itemId);
       if (tabData == null)
       {
           return 0;
       }
       return tabData.StarCount;
   }

   /// <summary>
   /// 获取思乡装备类型
   /// </summary>
   /// <param name="itemId"></param>
   /// <returns></returns>
   public int GetSXItemType(int itemId)
   {
       var tabData = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(itemId);
       if (tabData == null)
       {
           return 0;
       }
       return tabData.Type;
   }

   /// <summary>
   /// 根据道具GUID获取思乡道具信息
   /// </summary>
   /// <param name="itemGuid"></param>
   /// <returns></returns>
   public Tab_SixiangEquipAttr GetSXItemTypeByGuid(long itemGuid, out WELTATROEquipItem equipItem)
  {
       int itemId = -1;
       equipItem = null;
       for (var i = 0; i < SiXiangBagList.Count; i++)
       {
           if (SiXiangBagList[i].ItemGuid == itemGuid)
           {
               itemId = SiXiangBagList[i].ItemId;
               equipItem = SiXiangBagList[i];
               break;
           }
       }

       // The pet list is searched after the bag without stopping, so a GUID found in both resolves
       // to the pet entry. If it is in neither, equipItem stays null and the table is queried with
       // id -1.
       for (var i = 0; i < SiXiangPetList.Count; i++)
       {
           if (SiXiangPetList[i].ItemGuid == itemGuid)
           {
               itemId = SiXiangPetList[i].ItemId;
                equipItem = SiXiangPetList[i];
               break;
           }
       }

       var tabData = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(itemId);
       if (tabData == null)
       {
           return null;
       }
       return tabData;
   }

   /// <summary>
   /// 根据装备GUID获取思乡装备数据
   /// </summary>
   /// <param name="itemGuid"></param>
   /// <returns></returns>
   public Tab_SixiangEquipAttr GetSXEquipItemTypeByGuid(long itemGuid, out WELTATROEquipItem equipItem)
   {
       int itemId = -1;
       equipItem = null;
       for (var i = 0; i < SiXiangEquipList.Count; i++)
       {
           for (var w = 0; w < SiXiangEquipList[i].Equips.Count; w++)
           {
               if (SiXiangEquipList[i].Equips[w].ItemGuid == itemGuid)
               {
                   itemId = SiXiangEquipList[i].Equips[w].ItemId;
                   equipItem = SiXiangEquipList[i].Equips[w];
                   // This break leaves only the inner loop, so later sets are still scanned and a
                   // later match overwrites itemId and equipItem. The pet set, checked last, has
                   // the final say.
                   break;
               }
           }
       }

       for (var i = 0; i < SiXiangPetEquip.Equips.Count; i++)
       {
           if ( SiXiangPetEquip.Equips[i].ItemGuid == itemGuid)
           {
               itemId = SiXiangPetEquip.Equips[i].ItemId;
                equipItem = SiXiangPetEquip.Equips[i];
               break;
           }
       }
       var tabData = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(itemId);
       if (tabData == null)
       {
           return null;
       }
       return tabData;
   }


   /// <summary>
   /// 获取套装和季按钮集合
   /// </summary>
   public void GetSXBtnList()
   {
       List<Tab_SixiangEquipAttr> sxDataList = DataInstance<Tab_SixiangEquipAttr>.Instance.ListData;
       for (var i = 0; i < sxDataList.Count; i++)
       {
           if (sxDataList[i].Type == 1) //装备类型；不能用部件类型取值
           {
               // The lists are never cleared, and Contains keeps repeated calls from adding
               // duplicates. For example, a Type 1 row with Component 23 and JieLvl 4 adds suit
               // button 2 and Jie button 4.
               if (!m_GetSXSuitBtnList.Contains(sxDataList[i].Component/10))
               {
                   m_GetSXSuitBtnList.Add(sxDataList[i].Component/10);
               }

               if (!m_GetSXJieBtnList.Contains(sxDataList[i].JieLvl))
               {
                   m_GetSXJieBtnList.Add(sxDataList[i].JieLvl);
               }
           }
       }
   }

   /// <summary>
   /// 把思乡背包的数据转成请求物品信息结构CItem
   /// </summary>
   public void SetSXBagCItemList()
   {
       // Cleared first so the list mirrors the bag after each call. Each bag item's StarCount goes
       // into CItem's StartCount field.
       m_sxCitemList.Clear();
       for (int i = 0; i < m_siXiangBagList.Count; i++)
       {
           CItem citem = new CItem();
           citem.ItemGuid = m_siXiangBagList[i].ItemGuid;
           citem.ItemId = m_siXiangBagList[i].ItemId;
           citem.StartCount = m_siXiangBagList[i].StarCount;
           citem.BindFlag = m_siXiangBagList[i].ItemBind;
           m_sxCitemList.Add(citem);
       }
   }

   /// <summary>
   /// 设置玩家身上思乡装备数据
   /// </summary>
   /// <param name="m_SXEquipInfo_Res"></param>
   public void SetSXEquip(GC_SiXiangEquipInfo_Res m_SXEquipInfo_Res)
   {
       // A null response leaves all cached equip data as it was.
       if (m_SXEquipInfo_Res == null) return;
       var lstList =m_SXEquipInfo_Res.EquipList;
       m_SXEquipDic.Clear();
       for (int i = 0; i < lstList.Count; i++)
       {
           // Keys are positions 0 to n-1, rebuilt on each call after the Clear. The values are the
           // response's own Equips lists, not copies.
           m_SXEquipDic.Add(i, lstList[i].Equips);
       }

       // The response's list itself is kept, so SiXiangEquipList and SXEquipDic share the same
       // Equips objects.
       m_siXiangEquipList = m_SXEquipInfo_Res.EquipList;      
       m_siXiangPetEquip = m_SXEquipInfo_Res.RidingEquip;       
       m_SXActivityID = m_SXEquipInfo_Res.Enabled;
   }

   /// <summary>
   /// 根据物品Id获取装备部位
   /// </summary>
   /// <param name="itemId"></param>
   /// <returns></returns>
   public EEquipPoint GetEquipPos(int itemId)
   {
       var equipPos = EEquipPoint.EEquip_Invalid;
       var pos = -1;
       var equipData = DataInstance<Tab_SixiangEquipAttr>.Instance.GetDataById(itemId);
       if (equipData != null)
       {
           pos = equipData.Component;
       }
       // Only the last digit of Component picks the slot; for example, 23 gives 3 and
       // EEquip_YaoDai. A missing row keeps pos at -1, and -1 % 10 is -1 in C#, so no case matches
       // and EEquip_Invalid is returned, as it is for digits 6 to 9.
       switch (pos%10)
       {
           case 0:
               equipPos = EEquipPoint.EEquip_Weapon;
               break;
           case 1:
               equipPos = EEquipPoint.EEquip_Clothes;
               break;
           case 2:
               equipPos = EEquipPoint.EEquip_Glove;
               break;
           case 3:
               equipPos = EEquipPoint.EEquip_YaoDai;
               break;
           case 4:
               equipPos = EEquipPoint.EEquip_HuTui;
               break;
           case 5:
               equipPos = EEquipPoint.EEquip_Shoe;
               break;
       }
       return equipPos;
   }

   /// <summary>
   /// 通过装备GUID获取ItemID
   /// </summary>
   /// <param name="guid"></param>
   /// <returns></returns>
   public int GetSXItemIDByGuid(long guid)
   {
       // Searches only the bag list, not the pet list. The empty check returns the same -1 the
       // loop would.
       if (SiXiangBagList.Count == 0)
           return -1;
       for (int i = 0; i < SiXiangBagList.Count; i++)
       {
           if (SiXiangBagList[i].ItemGuid == guid)
           {
               return SiXiangBagList[i].ItemId;
           }
       }
       return -1;
   }

    public void DeleteItem(long itemGuid)
    {
        // Removes at most the first match from each of the bag and pet lists. An unknown GUID
        // changes nothing.
        for (int i = 0; i < SiXiangBagList.Count; i++)
        {
            if (SiXiangBagList[i].ItemGuid == itemGuid)
            {
                SiXiangBagList.RemoveAt(i);
                break;
            }
        }

        for (int i = 0; i < SiXiangPetList.Count; i++)
        {
            if (SiXiangPetList[i].ItemGuid == itemGuid)
            {
                SiXiangPetList.RemoveAt(i);
                break;
            }
        }
    }
}
