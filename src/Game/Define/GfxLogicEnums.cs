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
    }

    public enum EMissionFlagId
    {
        EMF_AlreadyClickFBCommunityPanel,
        EMF_AlreadyClickFacebookUrl,
        EMF_AlreadyGetFacebookReward,
        EMF_AlreadyGetBindSdkAccountReward,
    }
}
