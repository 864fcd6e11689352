using System;
using System.Collections.Generic;

namespace Shark
{
    public static class MessageHandlers
    {
        static readonly Dictionary<Type, Action<object>> s_Handlers = new Dictionary<Type, Action<object>>
        {
            { typeof(Msg_Pong), MsgPongHandler.Execute },
            { typeof(GC_KickMe_Ret), GC_KickMe_RetHandler.Execute },
            { typeof(GC_ENTER_SCENE), GCEnterSceneHandler.Execute },
            { typeof(GC_ActiveSuit_Ret), GC_ActiveSuit_Ret_RetHandler.Execute },
            { typeof(GC_CollectActivate_Ret), GC_CollectActivate_RetHandler.Execute },
            { typeof(GC_UserCollectData), GC_UserCollectDataHandler.Execute },
            { typeof(GC_MaiDianSuit_Ret), GC_MaiDianSuit_RetHandler.Execute },
            { typeof(GC_First_Device_Add), GC_First_Device_Add_Handler.Execute },
            { typeof(GC_SyncPlayerCreateTime), GC_SyncPlayerCreateTime_RetHandler.Execute },
            { typeof(GC_RetAchievement), GC_RetAchievement_Handler.Execute },
            { typeof(GC_NewAchievement), GC_NewAchievement_Handler.Execute },
            { typeof(GC_RetAchievementAward), GC_RetAchievementAward_Handler.Execute },
            { typeof(GC_RetTitle), GC_RetTitle_Handler.Execute },
            { typeof(GC_NewTitle), GC_NewTitle_Handler.Execute },
            { typeof(GC_RetChangeTitle), GC_RetChangeTitle_Handler.Execute },
            { typeof(GC_RongYaoStarUpdate_Ret), GC_RongYaoStarUpdate_Ret_RetHandler.Execute },
            { typeof(GC_TianCiHongFuLogin), GC_TianCiHongFuLoginHandler.Execute },
            { typeof(GC_AddRedPackage), GC_AddRedPackageHandler.Execute },
            { typeof(GC_GetRedPackage), GC_GetRedPackageHandler.Execute },
            { typeof(GC_UpdateWanGuData), GC_UpdateWanGuDataHandler.Execute },
            { typeof(GC_WanGuMissionAddNew), GC_WanGuMissionAddNewHandler.Execute },
            { typeof(GC_WanGuMissionDataReward), GC_WanGuMissionDataRewardHandler.Execute },
            { typeof(GC_UpdateWanGuPropExp), GC_UpdateWanGuPropExpHandler.Execute },
            { typeof(GC_UpdateWanGuPropReward), GC_UpdateWanGuPropRewardHandler.Execute },
            { typeof(GC_AddNewArtifact), GC_AddNewArtifactHandler.Execute },
            { typeof(GC_ArtifactLevelUp_Ret), GC_ArtifactLevelUp_RetHandler.Execute },
            { typeof(GC_TianJiBaoGe_Ret), GC_TianJiBaoGe_Ret_Handler.Execute },
            { typeof(GC_AncientSealShopData), GC_AncientSealShopData_RetHandler.Execute },
            { typeof(GC_BuyAncientSealShop), GC_BuyAncientSealShop_RetHandler.Execute },
            { typeof(GC_OpenSearchAncientSealUI), GC_OpenSearchAncientSealUI_RetHandler.Execute },
            { typeof(GC_SearchAncientSeal), GC_SearchAncientSeal_RetHandler.Execute },
            { typeof(GC_RewardAncientSeal), GC_RewardAncientSeal_RetHandler.Execute },
            { typeof(GC_XingYuData_Ret), GC_XingYuData_RetHandler.Execute },
            { typeof(GC_UpdateXingYuData_Ret), GC_UpdateXingYuData_RetHandler.Execute },
            { typeof(GC_XingYuRank_Ret), GC_XingYuRank_RetHandler.Execute },
            { typeof(GC_XingYuReward_Ret), GC_XingYuReward_RetHandler.Execute },
            { typeof(GC_XingYuJiJie_Ret), GC_XingYuJiJie_RetHandler.Execute },
            { typeof(GC_StarCraftOccupyNotice_Ret), GC_StarCraftOccupyNotice_RetHandler.Execute },
            { typeof(GC_Community_Ret), GC_Community_Ret_Handler.Execute },
            { typeof(GC_RankList_Ret), GC_RankList_RetHandler.Execute },
            { typeof(GC_Arena_Ret), GC_Arena_Ret_RetHandler.Execute },
            { typeof(GC_ArenaMatch_Ret), GC_ArenaMatch_RetHandler.Execute },
            { typeof(GC_ArenaPKEnd_Ret), GC_ArenaPKEnd_RetHandler.Execute },
            { typeof(GC_ArenaMatchTarget), GC_ArenaMatchTargetHandler.Execute },
            { typeof(GC_JuBaoFuDai_Ret), GC_JuBaoFuDai_Ret_Handler.Execute },
            { typeof(GC_JuBaoFuDaiLottery_Ret), GC_JuBaoFuDaiLottery_Ret_Handler.Execute },
            { typeof(GC_JuBaoPen_Ret), GC_JuBaoPen_Ret_Handler.Execute },
            { typeof(GC_JuBaoPenGrandPrize_Ret), GC_JuBaoPenGrandPrize_Ret_Handler.Execute },
            { typeof(GC_NiuDanJi_Ret), GC_NiuDanJi_RetHandler.Execute },
            { typeof(GC_OpenNiuDanJi_Ret), GC_OpenNiuDanJi_RetHandler.Execute },
            { typeof(GC_OpenQiYuanBaoGe_Ret), GC_OpenQiYuanBaoGe_Ret_Handler.Execute },
            { typeof(GC_QiYuanBaoGe_Ret), GC_QiYuanBaoGe_Ret_Handler.Execute },
            { typeof(GC_ActivityZaDan_Ret), GC_ActivityZaDan_RetHandler.Execute },
            { typeof(GC_MergeRankActivity_Ret), GC_MergeRankActivity_RetHandler.Execute },
            { typeof(GC_DreamlandFetter_Ret), GC_DreamlandFetter_RetHandler.Execute },
            { typeof(GC_ShenMoJiangYuBuyKillBossTire_Ret), GC_ShenMoJiangYuBuyKillBossTire_Ret_Handler.Execute },
            { typeof(GC_BloodLongHunShow_Ret), GC_BloodLongHunShow_RetHandler.Execute },
            { typeof(GC_RongYaoLottery_Ret), GC_RongYaoLottery_Ret_Handler.Execute },
            { typeof(GC_JianBaoGe_Ret), GC_JianBaoGe_RetHandler.Execute },
            { typeof(GC_ActivityPray_Ret), GC_ActivityPray_RetHandler.Execute },
            { typeof(GC_SiXiangEquipInfo_Res), GC_SiXiangEquipInfo_Res_Handler.Execute },
            { typeof(GC_SiXiangEquipEnable_Res), GC_SiXiangEquipEnable_Res_Handler.Execute },
            { typeof(GC_EquipSiXiang_Res), GC_EquipSiXiang_Res_Handler.Execute },
            { typeof(GC_UnequipSiXiang_Res), GC_UnequipSiXiang_Res_Handler.Execute },
            { typeof(GC_TreasureHunt_Ret), GC_TreasureHunt_RetHandler.Execute },
            { typeof(GC_UseVoucher), GC_UseVoucher_RetHandler.Execute },
            { typeof(GC_MibeNorGetTradeInfo_Ret), GC_MibeNorGetTradeInfo_RetHandler.Execute },
            { typeof(GC_RebateRate), GC_RebateRate_RetHandler.Execute },
            { typeof(GC_ChongJiGift_Ret), GC_ChongJiGift_Ret_RetHandler.Execute },
            { typeof(GC_ContinueBuy_Ret), GC_ContinueBuy_Ret_Handler.Execute },
            { typeof(GC_Privilege_Ret), GC_Privilege_Ret_RetHandler.Execute },
            { typeof(GC_VipHaoli_Ret), GC_VipHaoli_RetHandler.Execute },
            { typeof(GC_GoldenBadge_Ret), GC_GoldenBadge_Ret_Ret_RetHandler.Execute },
            { typeof(GC_RechargeActivity_Ret), GC_RechargeActivity_Ret_RetHandler.Execute },
            { typeof(GC_GetStoreCoin_Ret), GC_GetStoreCoin_Ret_Handler.Execute },
            { typeof(GC_BlackCard_Ret), GC_BlackCard_Ret_Handler.Execute },
            { typeof(GC_NewCompound_Ret), GC_NewCompound_RetHandler.Execute },
            { typeof(GC_GetBaiWanHaoLiReward_Ret), GC_GetBaiWanHaoLiReward_RetHandler.Execute },
            { typeof(GC_BaiWanJiJieItems), GC_BaiWanJiJieItems_RetHandler.Execute },
            { typeof(GC_BaiWanJiJieItems2), GC_BaiWanJiJieItems2_RetHandler.Execute },
            { typeof(GC_SyncAllGroupPointObjPos), GC_SyncAllGroupPointObjPos_Handler.Execute },
            { typeof(GC_SkillOnGroupPointFinish), GC_SkillOnGroupPointFinish_Handler.Execute },
            { typeof(GC_PLAYER_BASEATTR), GC_PLAYER_BASEATTRHandler.Execute },
            { typeof(GC_UPDATE_MONEY), GC_UPDATE_MONEYHandler.Execute },
            { typeof(GC_SYNC_MISSIONDATA), GC_SYNC_MISSIONDATAHandler.Execute },
            { typeof(GC_UPDATE_CONTAINER), GC_UPDATE_CONTAINERHandler.Execute },
            { typeof(GC_SYNC_MOUNT), GC_SYNC_MOUNTHandler.Execute },
            { typeof(GC_SERVER_CONFIG), GC_SERVER_CONFIGHandler.Execute },
        };

        public static void Execute(object msg)
        {
            Action<object> handler;
            if (s_Handlers.TryGetValue(msg.GetType(), out handler))
                handler(msg);
            else
                LogModule.WarningLog("no handler for " + msg.GetType().Name);
        }
    }
}
