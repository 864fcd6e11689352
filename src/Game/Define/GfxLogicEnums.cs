/// <summary>
/// Holds the money kinds, the behavior that follows a move, behavior log ids and, in Shark, the ids
/// of mission data values, mission flags and opened-function bits.
/// </summary>
public enum EMoneyType
{
    EMT_GOLDMONEY,
    EMT_DIAMOND,
    EMT_BAND_DIAMOND,
}

public enum NextBehavior
{
    NONE,
    MOVE,
}

public enum EPrintBehaviorLogID
{
    ID_MovEndByNormal,
    ID_MovEndByClick,
}

namespace Shark
{
    public enum EMissionDataId
    {
        EMD_Total_Revenue,
        EMD_Pay_Numer,
        EMD_Activit,
        EMD_TotalRMBRechargeMoney,
        EMD_ChongJiGiftAward,
        EMD_TotalLoginDays,
        EMD_VipDailyGiftNew,
        EMD_VipDailyGiftGetFlag,
        EMD_RongYaoLotteryGeRewardId,
        EMD_RongYaoLotteryCount,
        /// <summary>
        /// The members above take 0 to 9 by declaration order; this one is fixed at 368, so adding
        /// a member above shifts those but not this one.
        /// </summary>
        EMD_XianShiQiangGouRewardId = 368,
    }

    public enum EMissionFlagId
    {
        EMF_AlreadyClickFBCommunityPanel,
        EMF_AlreadyClickFacebookUrl,
        EMF_AlreadyGetFacebookReward,
        EMF_AlreadyGetBindSdkAccountReward,
        EMF_VipProbationFlag,
    }

    // the bits of PlayerData.FunctionOpen: the functions the player has opened
    public enum EFunctionOpened
    {
        Hebi,
        Destiny,
    }
}
