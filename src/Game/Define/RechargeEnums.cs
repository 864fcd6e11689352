// the privilege gifts' tags (Tab_IapGift2 types 13-18)
public enum EPrivilegeTagType
{
    QiangHua,
    XiLian,
    ShenBing,
    BaoShi,
    ShenPu,
    LingBao,
}

// the continuous gift bags' kinds: a kind's rows in Tab_ContinuousGiftBags have ids kind*100+n
public enum EConPurchaseType
{
}

namespace Shark
{
    // how a limited purchase's count refreshes (Tab_RMB.RefreshType)
    public enum ERefreshType
    {
        Daily = 1,
        Weekly = 2,
        Month = 3,
        Never = 4,
        OnlyBonus = 6,
        SaveMoney = 7,
        ForEver = 4,
        Activity = 5,
        Limit = -1,
        NoOpen = 0,
    }
}

// the new IAP gifts' kinds (Tab_IapGift2.Type)
public enum EIapGiftType_New
{
    Type_Privilege = 12,
}

// the sounds code names by enum
public enum SOUNDID
{
    SOUND_UI_TIP = 22004,
}

// PayTip's buttons, in the order of its prefab's button list
public enum PayTipButtonName
{
    Confirm,
    Cancel,
    Close,
    Mnius,
    Add,
}

// the string table's rows that code names by enum
public enum StringDictionaryIdEnum
{
    StringDictionaryIdEnum_DQJPayTip = 30001231,
    StringDictionaryIdEnum_PayTipInCharge = 30001232,
}

// the kinds of Tab_OperationActivityGift rows
public enum EOperationActivityType
{
    Type_FirRecharge = 1,
    Type_FirDailyRecharge = 2,
}
