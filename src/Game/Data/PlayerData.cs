/*
 * Gathers the main player's state into one object of public fields. Most feature data objects are
 * created along with it, so they start non-null. Some fields start null until something assigns
 * them: TianJiBaoGeData, JuBaoPenData, OfflineCompetionUserData, OfflineCompetionTarget,
 * VipHaoliData, BlackCardData, GMHaoLiData, ItemCtrl and TipItem. Read-only properties such as
 * CurSceneClassId, m_FunctionOpen and m_AttrData give second names to fields. MoneyData answers 0
 * for any money type never set. ArtifactData keeps at most one entry per artifact Id by replacing
 * the old one.
 */
using System.Collections.Generic;
using Shark;
using Games.Item;
using UnityEngine;

// the main player's data
public class PlayerData
{
    public AttrData AttrData = new AttrData();
    public InheritData InheritData = new InheritData();
    public int CreatePlayerRandomId;
    public long LoginTime;
    public EnterSceneCache EnterSceneCache = new EnterSceneCache();
    public Dictionary<string, ProductInfoData> ProductInfoData = new Dictionary<string, ProductInfoData>();
    public WingData WingData = new WingData();
    public MoneyData Money = new MoneyData();
    public BaseAttr MainPlayerBaseAttr = new BaseAttr();
    public YuanShenData YuanShenData = new YuanShenData();
    /// <summary>
    /// BagSizeDefault and BackPack's ContainerSize both start at 100 but are set apart. Changing
    /// one does not change the other.
    /// </summary>
    public int BagSizeDefault = 100;
    public CItemContainer BackPack = new CItemContainer { ContainerSize = 100 };
    /// <summary>
    /// EquipPack starts with ContainerSize 0, so its GetCanContainerSize is zero or negative.
    /// SuitEquipData.IsShowEquipShadow looks items up in this pack by guid.
    /// </summary>
    public CItemContainer EquipPack = new CItemContainer();
    public SuitEquipData SuitEquipData = new SuitEquipData();
    public XingHunData XingHunData = new XingHunData();
    public ActivityAvatarData ActivityAvatarData = new ActivityAvatarData();
    public PetData PetData = new PetData();
    public int OldStarCount;
    public UIItemCtrl ItemCtrl;
    public SiXiangData SiXiangData = new SiXiangData();
    public CItem TipItem;
    public InlayData InlayData = new InlayData();
    public int ChangeJobId;
    public int VipLvl;
    public long PlayerCreateTime;
    public string GuildName;
    public ulong GuildId;
    public bool LogInFirstRechargeRedPoint;
    public bool LogInBiMaiRedPoint;
    public bool LogInZhenChongQuanRedPoint;
    /// <summary>
    /// -1 until SetSceneId stores a scene. CurSceneClassId reads this field.
    /// </summary>
    public int SceneClassID = -1;
    public int SceneInstID = -1;
    public int CopySceneId = -1;
    public List<int> CopySceneUserParam = new List<int>();
    public ArtifactData ArtifactData = new ArtifactData();
    public bool IsFirstEnterDestinyCopyScene;
    public List<int> ShenWangYouLeChangList = new List<int>();
    public RealmData RealmData = new RealmData();
    /// <summary>
    /// Keyed by Tab_RMB ID. InitRMBRedDic fills in the ids that are not present yet with false.
    /// </summary>
    public Dictionary<int, bool> RMBRedDic = new Dictionary<int, bool>();
    public bool IsWelcomePanelClose;
    public CollectSuitData CollectSuitData = new CollectSuitData();
    public GuShenData GuShenData = new GuShenData();
    public bool IsAreadyShowedBindMessageOnEquipCompound;
    public EquipCollData EquipCollData = new EquipCollData();
    public GuiZeLingYuData GuiZeLingYuData = new GuiZeLingYuData();
    public LongHunData LongHunData = new LongHunData();
    public MaiDianStarSoulPanelData MaiDianStarSoulPanelData = new MaiDianStarSoulPanelData();
    public HonorData HonorData = new HonorData();
    public AcRedBagData AcRedBagData = new AcRedBagData();
    public AcWGQiBaoDataList AcWGQiBaoDataList = new AcWGQiBaoDataList();
    public List<WELTATRORongYaoAwake> RongYaoAwakeData = new List<WELTATRORongYaoAwake>();
    /// <summary>
    /// Starts null, unlike most feature data fields here, so readers must check it before use.
    /// </summary>
    public TianJiBaoGeData TianJiBaoGeData;
    public AcTreasureHuntData AcTreasureHuntDataList = new AcTreasureHuntData();
    public List<int> XingYuFanPaiItemIDList = new List<int>();
    public List<int> XingYuFanPaiItemNumList = new List<int>();
    public List<int> XingYuCopySceneItemIDList = new List<int>();
    public List<int> XingYuCopySceneItemNumList = new List<int>();
    public List<WELTATROPrivilegeUnit> PrivilegeUnitList = new List<WELTATROPrivilegeUnit>();
    public ShenYuData ShenYuData = new ShenYuData();
    public bool IsShenYuGoToShop;
    public WorldBossData WorldBossData = new WorldBossData();
    public OtherWorldData OtherWorldData = new OtherWorldData();
    public long CoinSCDamage;
    public long CoinSCRankDamage;
    public JubaoData JubaoData = new JubaoData();
    public WELTATROJuBaoPenData JuBaoPenData;
    public ActivityZaDanData ActivityZaDanData = new ActivityZaDanData();
    public MergeConsumeRankData MergeConsumeRankData = new MergeConsumeRankData();
    public ShenWangDianData ShenWangDianData = new ShenWangDianData();
    public ActivityPrayData ActivityPrayData = new ActivityPrayData();
    public long QiYuanBaoGeFreeEndTime;
    public int OfflineCompetionCurRank;
    public WELTATROArenaUserData OfflineCompetionUserData;
    public List<WELTATROArenaRankUnit> OfflineCompetionRankList = new List<WELTATROArenaRankUnit>();
    public List<WELTATROArenaRecord> OfflineCompetionRecordList = new List<WELTATROArenaRecord>();
    public GC_ArenaMatchTarget OfflineCompetionTarget;
    public TreasureActivityData TreasureActivityData = new TreasureActivityData();
    public List<WELTATROGoldenBadgeData> HuiJiData = new List<WELTATROGoldenBadgeData>();
    public int TianZunCardDailyGift;
    public WELTATROVipHaoliData VipHaoliData;
    public List<WELTATRORechargeActivityData> NewRechareDataList = new List<WELTATRORechargeActivityData>();
    public WELTATRO_BlackCard BlackCardData;
    public long FirstRechargeTime;
    public SoulPowerData SoulPowerData = new SoulPowerData();
    public WarPetData WarPetData = new WarPetData();
    public List<int> FunctionOpen = new List<int>();
    public List<int> BaiWanHaoLiRewardList = new List<int>();
    public GC_QianKunDuoBao GMHaoLiData;
    public DestinyData DestinyData = new DestinyData();
    public CombatPetData m_combatPetData = new CombatPetData();
    public int BaiWanHaoLiTabID = 1;
    public List<WELTATROBaiWanHaoLiRewardData> BaiWanHaoLiRecordList = new List<WELTATROBaiWanHaoLiRewardData>();
    public List<int> BaiWanGetItemList = new List<int>();
    public List<int> BaiWanGetItemList2 = new List<int>();
    public CardGameData CardGameData = new CardGameData();
    public CardExpandData CardExpandData = new CardExpandData();

    /// <summary>
    /// Reads SceneClassID on each call, so it follows SetSceneId at once.
    /// </summary>
    public int CurSceneClassId
    {
        get { return SceneClassID; }
    }

    /// <summary>
    /// Returns the FunctionOpen list object itself, so adding through either name changes the one
    /// list.
    /// </summary>
    public List<int> m_FunctionOpen
    {
        get { return FunctionOpen; }
    }

    public AttrData m_AttrData
    {
        get { return AttrData; }
    }

    // the opponent the arena matched
    public void FillOfflineCompetionData(GC_ArenaMatchTarget msg)
    {
        // Keeps the message object itself and replaces any earlier target.
        OfflineCompetionTarget = msg;
    }

    // the scene the server put the player in: its Tab_SceneClass id and its instance
    public void SetSceneId(int sceneClassId, int sceneInstId)
    {
        SceneClassID = sceneClassId;
        SceneInstID = sceneInstId;
    }

    // a red point per recharge product, none lit until something lights it
    public void InitRMBRedDic()
    {
        // Adds false only for ids not yet present and leaves existing entries as they are. Calling
        // it again therefore keeps red points already lit. Ids no longer in Tab_RMB stay in the
        // dictionary.
        foreach (Tab_RMB rmb in DataInstance<Tab_RMB>.Instance.ListData)
        {
            if (!RMBRedDic.ContainsKey(rmb.ID))
            {
                RMBRedDic[rmb.ID] = false;
            }
        }
    }
}

public class AttrData
{
    public int MenPai;
    public int Sex;
    public int Level;
    public long CombatValue;
    public long CurExp;
    public long CurHp;

    /// <summary>
    /// Read-only second name for Sex.
    /// </summary>
    public int m_Sex
    {
        get { return Sex; }
    }
}

public class BaseAttr
{
    public ulong Guid;
    public string RoleName;
    public int Level;
    public bool IsInOtherWorld;
    public int WingId = -1;
}

// where the player enters the scene being loaded
public class EnterSceneCache
{
    public Vector3 EnterScenePos;
    public int EnterSceneServerID;
    public int EnterSceneSceneID;
    public int PkModelId;
    public bool IsFlying;
}

// the artifacts: the one just obtained (0 when none), whether the player just entered a scene, the artifacts owned
// and the one the camera shows
public class ArtifactData
{
    public bool IsFirstEnter;
    public int GetNewArtifactId { get; set; }
    public int GetNewDestinyId { get; set; }
    public List<WELTATROArtifactUnit> Artifacts = new List<WELTATROArtifactUnit>();
    public int ShowArtifactId;

    public WELTATROArtifactUnit GetArtifactUnitById(int id)
    {
        // First unit with that Id, or null when none is stored.
        return Artifacts.Find(unit => unit.Id == id);
    }

    public void AddNewArtifact(WELTATROArtifactUnit unit)
    {
        // A new artifact is stored the same way as a level-up: any entry with its Id is replaced.
        ArtifactLevelUp(unit);
    }

    public void ArtifactLevelUp(WELTATROArtifactUnit unit)
    {
        // Removing before adding keeps at most one entry per Id, but it moves that Id to the end.
        // Example: with ids [3, 5], a unit with Id 3 leaves [5, 3].
        Artifacts.RemoveAll(old => old.Id == unit.Id);
        Artifacts.Add(unit);
    }
}

public class RealmData
{
    public int Level;
}

// a billing product as the channel SDK reports it
public class ProductInfoData
{
    public string platformProductId;
    public string realPrice;
    public string currencyCode;
    public string currencySymbol;

    // the price as the store shows it
    public string GetAllShowInfo()
    {
        // Symbol first, then the price string as given, with no space. Symbol "$" and price "6.99"
        // give "$6.99". A null part joins as an empty string.
        return currencySymbol + realPrice;
    }
}

public class WingData
{
    public int WingId;
}

// the player's money, by money type
public class MoneyData
{
    /// <summary>
    /// Amounts keyed by the int value of the money type. A type never set has no entry.
    /// </summary>
    readonly Dictionary<int, long> m_Money = new Dictionary<int, long>();

    public void SetMoneyByType(int type, long value)
    {
        // Overwrites the stored amount; it does not add to it.
        m_Money[type] = value;
    }

    /// <summary>
    /// Casts the enum to int. So this overload and the MONEYTYPE-based getters read the same entry
    /// only where the two enums use the same number.
    /// </summary>
    public long GetMoneyByType(EMoneyType type)
    {
        long value;
        // A type with no entry reads as 0.
        return m_Money.TryGetValue((int)type, out value) ? value : 0;
    }

    public long GetMoneyByType(int type)
    {
        long value;
        return m_Money.TryGetValue(type, out value) ? value : 0;
    }

    public int GetMoney_YuanBao()
    {
        // Reads through the int overload and narrows the long amount to int.
        return (int)GetMoneyByType((int)MONEYTYPE.MONEYTYPE_YUANBAO);
    }

    public int GetMoney_BindYuanBao()
    {
        return (int)GetMoneyByType((int)MONEYTYPE.MONEYTYPE_BindYuanBao);
    }

    public int GetMoney_TianYu()
    {
        return (int)GetMoneyByType((int)MONEYTYPE.MONEYTYPE_TianYuMoney);
    }
}

public class YuanShenData
{
    public int YuanShenLevel;
}

// the other world (ShenYu): the level its bosses are chosen by
public class OtherWorldData
{
    public int ShenYuLevel;
}

public class InheritData
{
    public int MovStatu;
}

// the card game: where its card shop was opened from
public class CardGameData
{
    public enum eGoToCardShopType
    {
        /// <summary>
        /// None is 0, the default for GoToCardShopType, so a new CardGameData starts at None.
        /// </summary>
        None,
        FromCardTab,
    }

    public eGoToCardShopType GoToCardShopType;
}

// the card expansion: whether its main icon shows a red point
public class CardExpandData
{
    public bool MainIconRedPoint;

    /// <summary>
    /// Returns the stored flag as it is, with no other check.
    /// </summary>
    public bool CheckRedPointOfMainIcon()
    {
        return MainIconRedPoint;
    }
}
