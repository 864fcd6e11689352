/*
 * Applies a server enter-scene message. It records the scene ids, entry position, server id, pk
 * mode and flying state in the player data pool, resets per-scene flags and lists, and stops
 * further message processing. It then clears the main player's transient movement state and either
 * plays the fly-change effect or closes UIs and loads the scene through LoadingWindow. Afterwards
 * it sets HP if the message carries it, fires events that close or reset scene-specific UI, and
 * sends at most one EventStageStart dot for adventure scenes.
 */
using System;
using System.Collections.Generic;
using Shark;
using GameFramework;
using Games.GlobeDefine;
using LitJson;
using FunctionSystem;
using Games;
using Games.SkyBoxModule;
using Games.GameModule;

public class GCEnterSceneHandler
{
    public static void Execute(object msg)
    {
        // A null message, or a message of another type, is ignored.
        GC_ENTER_SCENE retEnterScene = msg as GC_ENTER_SCENE;
        if (null == retEnterScene)
            return;

        GameManager.Instance.PlayerDataPool.SetSceneId(retEnterScene.sceneclass, retEnterScene.sceneinst);

        float posX = retEnterScene.posX;
        float posZ = retEnterScene.posZ;
        float posY = retEnterScene.posY;
        GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterScenePos = new UnityEngine.Vector3(posX, posY, posZ);

        GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneServerID = retEnterScene.mainplayerserverid;
        GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneSceneID = retEnterScene.sceneclass;
        GameManager.gameManager.PlayerDataPool.EnterSceneCache.PkModelId = retEnterScene.defaultpkmode;

        CEventManager.Instance.FireEvent(EEventType.Event_InitPkModelName);

        // CopySceneId is first reset to -1 and set again only when the message carries one, so -1
        // marks a scene without a copy-scene id.
        GameManager.gameManager.PlayerDataPool.CopySceneId = -1;

        // 拆分进入副本，骑乘不切换
        GameManager.gameManager.PlayerDataPool.EnterSceneCache.IsFlying = retEnterScene.isFlying;

        GameManager.gameManager.PlayerDataPool.ArtifactData.IsFirstEnter = true;

        GameManager.gameManager.MissionManager.IsBagfullTipsShow = false;

        GameManager.gameManager.PlayerDataPool.IsFirstEnterDestinyCopyScene = true;

        if (retEnterScene.CopySceneIdSpecified)
        {
            GameManager.gameManager.PlayerDataPool.CopySceneId = retEnterScene.CopySceneId;
            //打开副本进度UI
            CEventManager.Instance.FireEvent(EEventType.Event_OpenCSRankUI, retEnterScene.CopySceneId);
        }

        // User params are replaced only when the message sends some. An empty list keeps the
        // previous values.
        if (retEnterScene.CopySceneParam.Count > 0)
        {
            GameManager.gameManager.PlayerDataPool.CopySceneUserParam.Clear();
            GameManager.gameManager.PlayerDataPool.CopySceneUserParam.AddRange(retEnterScene.CopySceneParam);
        }

        // 切场景清除玩法录制数据
        GameManager.gameManager.PlayerDataPool.ShenWangYouLeChangList.Clear();
        // 结束掠宝战
        GameManager.gameManager.GuildManager.GuildDefenceBattle.OnEnd();

        // Message processing is switched off before the scene change starts, and nothing in this
        // handler turns it back on.
        NetworkSystem.Instance.CanProcessMsg = false;




        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        // keepAttack is true while auto-search still has a cached scene, and it is passed to
        // CancelAllMoveOpt. With no main player, the null-conditional calls below are skipped.
        bool keepAttack = !GameManager.gameManager.AutoSearch.SceneCached.IsEmpty();
        // 取消自动拾取状态
        mainPlayer?.ClearTempManualTime();
        mainPlayer?.CancelAllMoveOpt(keepAttack, true);
        // 切换场景需要带上阵营和队伍
        mainPlayer?.UpdatePlayerTeamInfo(false);
        // 清除处于刷怪城区的状态
        if (mainPlayer != null)
        {
            mainPlayer.IsInShareBossArea = false;
        }

        Tab_SceneClass scenecls = DataInstance<Tab_SceneClass>.Instance.GetDataById(retEnterScene.sceneclass);

        if (scenecls != null)
        {
            // The fly effect replaces the scene load only when the scene allows it, the message
            // asks for CSMET_Fly and a main player exists. Otherwise the UIs are told of the
            // change and the scene loads. If the scene id is not in the table, neither branch
            // runs.
            if (scenecls.ChangeSceneFlyEffect && retEnterScene.sceneeffecttype == Change_Scene_Model_EffectType.CSMET_Fly && mainPlayer != null)
            {
                mainPlayer.ChangeSceneEffect();
            }
            else
            {
                UIManager.Instance().OnChangeScene();

                LoadingWindow.LoadScene((GameDefine_Globe.SCENE_DEFINE)retEnterScene.sceneclass);
            }
        }

        

        // 进入场景时如果有Hp Attr会下发
        if (retEnterScene.HpSpecified)
        {
            GameManager.gameManager.PlayerDataPool.AttrData.CurHp = retEnterScene.Hp;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPlayerHp);
        }

        // 非冰魄院 主动关闭
        if (retEnterScene.sceneclass != 16/*冰魄圣域*/)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_PlaySnowEffectInBingPoYuan, false);
        }

        if (retEnterScene.sceneclass != 999/*守护矿车*/ && GameManager.gameManager.RunningScene != 114)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_CloseMineCountInfo);
        }
        // 如果不是骷髅藏宝图传送水晶，应该关闭UI
        if (!Utils.IsInPiaoMiao(retEnterScene.sceneclass))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_CloseChestCountInfo);
        }

        // 进入城区的时候强制把视角设置为视角切换之前的模式
        CEventManager.Instance.FireEvent(EEventType.Event_Change2DMode, true);

        // 切换场景时 刷新装备UI按钮状态
        CEventManager.Instance.FireEvent(EEventType.Event_EquipCollMainUIBtnUpdate);

        //打开排行榜
        if (retEnterScene.CopySceneIdSpecified && 1400 == retEnterScene.CopySceneId)
        {
            Tab_RankBase rankBase = DataInstance<Tab_RankBase>.Instance.GetDataById((int)RankType.SUIT_FATE_INST);
            if (null != rankBase)
                GameManager.gameManager.RankManager.GetRankList(rankBase.ID, 0);
        }

        // For scenes whose type is above ADVENTURE_NULL, a world-boss match sends the dot and
        // returns. The CopySceneLimit search therefore runs only when no world boss uses the
        // scene, and at most one dot is sent.
        Shark.Tab_SceneClass scdata = DataInstance<Tab_SceneClass>.Instance.GetDataById(retEnterScene.sceneclass);
        if (scdata != null && scdata.Type > (int)GDE.ADVENTURE_TYPE.ADVENTURE_NULL)
        {
            List<Tab_WorldBoss> worldbossTab = DataInstance<Tab_WorldBoss>.Instance.ListData;
            for (int i = 0; i < worldbossTab.Count; ++i)
            {
                if (worldbossTab[i].SceneID == retEnterScene.sceneclass)
                {
                    JsonData data = ChanConnector.GetJsonData();
                    data["event_type"] = @"EventStageStart";
                    data["StageID"] = retEnterScene.sceneclass.ToString() ?? "";
                    SdkEvent.Dot(data);
                    return;
                }
            }

            List<Tab_CopySceneLimit> csLimitTab = DataInstance<Tab_CopySceneLimit>.Instance.ListData;
            for (int i = 0; i < csLimitTab.Count; ++i)
            {
                if (csLimitTab[i].SceneId == retEnterScene.sceneclass)
                {
                    JsonData data = ChanConnector.GetJsonData();
                    data["event_type"] = @"EventStageStart";
                    data["StageID"] = retEnterScene.sceneclass.ToString() ?? "";
                    SdkEvent.Dot(data);
                    break;
                }
            }
        }
    }
}
