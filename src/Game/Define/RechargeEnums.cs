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
    }
}
