/*
 * Routes graphics-layer callbacks to game systems. RegistEvent attaches static handlers to the
 * GfxEventManager owned by GfxLogicBrige, and the graphics side then drives them. The handlers
 * cover camera framing for conversations, scene start and teardown, power saving, tap and joystick
 * input, story playback, pillar and mesh helpers, and SDK and payment callbacks. Most handlers
 * reach straight into singletons such as GameManager, ObjManager, CameraLogic and NetworkSystem
 * and then fire CEventManager events or send network messages. Product price data is shared:
 * MibeNorGetTradeInfo adds entries to PlayerDataPool.ProductInfoData, and GetAllRMBInfoFromSDK and
 * MibeNorAskPay read that cache.
 */
using System;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using WellFired;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine.AI;
using LitJson;

/// <summary>
/// Has only static members and is never instantiated; its state lives in the one static currency
/// field and in GameManager-owned collections.
/// </summary>
public class GfxEventHandler
{
    #region Fields

    /// <summary>
    /// 默认货币ID
    /// </summary>
    public static string Defaultcurrency = "";
    #endregion

    #region Methods

    /// <summary>
    /// 注册图形层事件
    /// </summary>
    public static void RegistEvent()
    {
        // Every handler below is attached to this one manager taken from GfxLogicBrige, so
        // registration has to run after the bridge has created it.
        GfxEventManager manager = GfxLogicBrige.GfxEventManager;
        manager.RegisterEvent(GfxEventType.UpdateCameraOnChat, new GfxMyEventHandler(UpdateCameraOnChat));
        manager.RegisterEvent(GfxEventType.CameraFinishChat, new GfxMyEventHandler(OnCameraFinishChat));
        manager.RegisterEvent(GfxEventType.SceneLogicStart, new GfxMyEventHandler(OnSceneLogicStart));
        manager.RegisterEvent(GfxEventType.SceneLogicDestroy, new GfxMyEventHandler(OnSceneLogicDestroy));
        manager.RegisterEvent<GameObject, string, Camera>(GfxEventType.USChatBubbleOnload, new GfxMyEventHandler<GameObject, string, Camera>(USChatBubbleOnload));
        manager.RegisterEvent<GameObject, List<string>, USGameSetMainPlayer>(GfxEventType.USSetMainPlayer, new GfxMyEventHandler<GameObject, List<string>, USGameSetMainPlayer>(USSetMainPlayer));
        manager.RegisterEvent<USGameSetWing>(GfxEventType.USSetWing, new GfxMyEventHandler<USGameSetWing>(USSetWing));
        manager.RegisterEvent(GfxEventType.USStoryEnd, new GfxMyEventHandler(USStoryEnd));
        manager.RegisterEvent(GfxEventType.USStoryPurseControl, new GfxMyEventHandler(USStoryPurseControl));
        manager.RegisterEvent<int>(GfxEventType.USTransmit, new GfxMyEventHandler<int>(USTransmit));
        manager.RegisterEvent<int, float, USUIShowDialog>(GfxEventType.USShowTxtStroy, new GfxMyEventHandler<int, float, USUIShowDialog>(USShowTxtStroy));
        manager.RegisterEvent(GfxEventType.EnterPowerSave, new GfxMyEventHandler(EnterPowerSave));
        manager.RegisterEvent(GfxEventType.BeginAutoCombat, new GfxMyEventHandler(BeginAutoCombat));
        manager.RegisterEvent(GfxEventType.BeginAutoOnMainMissionPathSearch, new GfxMyEventHandler(BeginAutoOnMainMissionPathSearch));
        manager.RegisterEvent(GfxEventType.ExitPowerSave, new GfxMyEventHandler(ExitPowerSave));
        manager.RegisterEvent<int, int>(GfxEventType.MobaiItemDestroy, new GfxMyEventHandler<int, int>(OnMobaiItemDestroy));
        manager.RegisterEvent(GfxEventType.ClickSkipStory, new GfxMyEventHandler(OnClickSkipStory));
        manager.RegisterEvent<GameObject, GameObject>(GfxEventType.ClickSkipEcho, new GfxMyEventHandler<GameObject, GameObject>(OnClickSkipEcho));
        manager.RegisterEvent<bool>(GfxEventType.ShowTakePhotoUI, new GfxMyEventHandler<bool>(ShowTakePhotoUI));
        // ShowTips is registered twice, once with a string handler and once with an int handler,
        // so text tips and dictionary-id tips share one event type.
        manager.RegisterEvent<string>(GfxEventType.ShowTips, new GfxMyEventHandler<string>(ShowTipsWithContent));
        manager.RegisterEvent<int>(GfxEventType.ShowTips, new GfxMyEventHandler<int>(ShowTipsWithId));
        manager.RegisterEvent<Vector3>(GfxEventType.GestureMouseUp, new GfxMyEventHandler<Vector3>(OnGestureMouseUp));
        manager.RegisterEvent(GfxEventType.JoyStickMouseUp, new GfxMyEventHandler(OnJoyStickMouseUp));
        manager.RegisterEvent<List<GameObject>>(GfxEventType.PillarLogicAwake, new GfxMyEventHandler<List<GameObject>>(OnPillarLogicAwake));
        manager.RegisterEvent(GfxEventType.PillarLogicStart, new GfxMyEventHandler(OnPillarLogicStart));
        manager.RegisterEvent(GfxEventType.PillarLogicEnable, new GfxMyEventHandler(OnPillarLogicEnable));
        manager.RegisterEvent(GfxEventType.PillarLogicDisable, new GfxMyEventHandler(OnPillarLogicDisable));
        manager.RegisterEvent(GfxEventType.PillarLogicDestroy, new GfxMyEventHandler(OnPillarLogicDestroy));
        manager.RegisterEvent<string>(GfxEventType.EndOfSpeech, new GfxMyEventHandler<string>(OnEndOfSpeech));
        manager.RegisterEvent<string>(GfxEventType.RequestJPushId, new GfxMyEventHandler<string>(OnRequestJPushId));
        manager.RegisterEvent(GfxEventType.RequestOrderId, new GfxMyEventHandler(OnRequestOrderId));
        manager.RegisterEvent<GameObject, ModifyDataGroup[], GameObject>(GfxEventType.CreateMeshControlHelper, new GfxMyEventHandler<GameObject, ModifyDataGroup[], GameObject>(OnCreateMeshControlHelper));
        manager.RegisterEvent<GameObject>(GfxEventType.RemoveMeshControlHelper, new GfxMyEventHandler<GameObject>(OnRemoveMeshControlHelper));
        manager.RegisterEvent<string>(GfxEventType.BatteryStateChange, new GfxMyEventHandler<string>(OnBatteryStateChange));
        manager.RegisterEvent<string>(GfxEventType.PayCallBack, new GfxMyEventHandler<string>(OnPayCallBack));
        manager.RegisterEvent<string>(GfxEventType.RequestPaymentVerify, new GfxMyEventHandler<string>(OnRequestPaymentVerify));
        manager.RegisterEvent<string>(GfxEventType.PayCallBack, new GfxMyEventHandler<string>(OnPayCallBack));
        manager.RegisterEvent<string>(GfxEventType.AndroidBackToLogin, new GfxMyEventHandler<string>(AndroidBackToLogin));
        manager.RegisterEvent<string>(GfxEventType.ShowExitGameMsgBox, new GfxMyEventHandler<string>(ShowExitGameMsgBox));
        manager.RegisterEvent<int>(GfxEventType.SetSceneSpecialEffectState, new GfxMyEventHandler<int>(OnSetSceneSpecialEffectState));
        manager.RegisterEvent<int>(GfxEventType.SetSceneSpecialModelAndEffectState, new GfxMyEventHandler<int>(OnSetSceneSpecialModelAndEffectState));
        manager.RegisterEvent<string>(GfxEventType.MibeNorGetTradeInfo, new GfxMyEventHandler<string>(MibeNorGetTradeInfo));
        manager.RegisterEvent<string>(GfxEventType.MibeNorAskPay, new GfxMyEventHandler<string>(MibeNorAskPay));
        manager.RegisterEvent<string>(GfxEventType.BindSdkAccountSuccess, new GfxMyEventHandler<string>(BindSdkAccountSuccess));

        // Scene-load-end is a logic-side event on CEventManager rather than a graphics event, and
        // it calls straight into GameManager.OnSceneLoadEnd; the next line also adds it to the
        // resident event list.
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnSceneLoadEnd, new Action(GameManager.Instance.OnSceneLoadEnd));
        CEventManager.Instance.AddResidentEventList(EEventType.Event_OnSceneLoadEnd);
    }

    /// <summary>
    /// 绑定SDK账户成功
    /// </summary>
    /// <param name="param"></param>
    public static void BindSdkAccountSuccess(string param)
    {
        // The flag is only raised here, never lowered. The panel refresh and red-point check below
        // fire on every call, whether or not the account was already bound. param is ignored.
        if (PlayerPreferenceData.IsSdkAlreadyBind == false)
        {
            PlayerPreferenceData.IsSdkAlreadyBind = true;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBindSdkAccountPanel);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckBindSdkAccountRedPoint);
    }

    /// <summary>
    /// SDK切换账号返回登录
    /// </summary>
    /// <param name="param"></param>
    public static void AndroidBackToLogin(string param)
    {
        // While the loading UI is open, this call only sets a flag on GameManager; no logout,
        // event dot or session-length report happens here.
        if (UIManager.GetUIByUIInfo(UIInfo.LoadingUI) != null)
        {
            GameManager.gameManager.IsSDKOnSwitchUserWhileLoading = true;
        }
        else
        {
            // The user-center flag is set before BackToLogin so it is already in place while that
            // call runs.
            if (ChanConnector.IsChuJianAnyChannel())
            {
                GameManager.gameManager.IsSwitchAccountByUserCenter = true;
            }

            GameManager.gameManager.BackToLogin();

            SdkEvent.Dot("EVENT_LOGOUT");
            //游戏停留时长统计
            {
                JsonData data = new JsonData();
                // The time difference is divided by 1000 and truncated by the int cast, e.g.
                // 125400 becomes 125.
                data["online_time"] = (int)((ServerTimeHelper.CurServerTime - GameManager.gameManager.PlayerDataPool.LoginTime) / 1000);
                SdkEvent.DotShuShuTrack("logout", data.ToJson());
            }
        }
    }

    public static void ShowExitGameMsgBox(string param)
    {
        // The cancel action is null, so only the OK button does anything, and it calls QuitApp;
        // param is not used.
        MessageBoxLogic.OpenOKCancelBox
        (
            StrDictionary.GetClientDictionaryString( 47011 ),
            null,
            GameManager.gameManager.QuitApp
        );
    }

    /// <summary>
    /// Frames the current camera target for a conversation. It hides NPC bubbles and puts the model
    /// on its own render layer. It flags effects as chatting and hands the model row's camera
    /// offsets to CameraLogic.
    /// </summary>
    public static void UpdateCameraOnChat()
    {
        // Bubbles are hidden before any early return, so they stay hidden even when no framing
        // happens, until OnCameraFinishChat shows them again.
        CEventManager.Instance.FireEvent(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, false); //暂时隐藏npc泡泡

        GameObject goTar = CameraLogic.Instance.GetTarget();
        if (goTar == null)
        {
            return;
        }

        Transform trans = goTar.transform;
        // When both components are present the NPC takes priority; when neither is present chr
        // stays null and nothing more is done.
        Obj_NPC npc = ObjFactory.Inst.GetComponent<Obj_NPC>(goTar);
        Obj_MainPlayer main = ObjFactory.Inst.GetComponent<Obj_MainPlayer>(goTar);
        Obj_Character chr = null;

        if (npc != null)
        {
            chr = npc;
        }
        else if (main != null)
        {
            chr = main;
        }

        if (chr != null)
        {
            // With no model row there are no camera offsets, so the method stops; the camera is
            // left unchanged.
            Tab_CharModel cm = DataInstance<Tab_CharModel>.Instance.GetDataById(chr.ModelID);
            if (cm == null)
            {
                return;
            }

            // Find without a slash only looks at direct children named Model.
            Transform bone = trans.Find("Model");
            if (bone == null)
            {
                return;
            }

            // 故意设置模型层渲染的，需要特殊的设置 (换个方法设置成语言需求层吧)
            NGUITools.SetChildLayer(bone, 28);

            // IsChating is set back to false by OnCameraFinishChat.
            EffectLogic el = ComponentFactory.Inst.GetComponent<EffectLogic>(trans.gameObject);
            if (el != null)
            {
                el.IsChating = true;
            }

            // The main player keeps its root object as the camera model and is taken out of
            // auto-combat, off any mount and into the chat animation; an NPC only hands over its
            // Model child.
            if (chr is Obj_MainPlayer)
            {
                CameraLogic.Instance.SetModelObj(goTar);

                Obj_MainPlayer obj = chr as Obj_MainPlayer;

                GameManager.Instance.IsAutoCombat = false;
                if (obj.IsOnMount())
                {
                    obj.UnMount();
                }

                obj.SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.State_Chat);
            }
            else
            {
                CameraLogic.Instance.SetModelObj(bone.gameObject);
            }

            // The target's own layer is passed with the three offsets from the model row.
            CameraLogic.Instance.SetChatInfo(cm.CamZDis, cm.CamYDis, cm.CamYRota, goTar.layer);
        }
    }

    public static void OnCameraFinishChat()
    {
        // Undoes UpdateCameraOnChat: it shows NPC bubbles again and clears IsChating on the
        // current camera target.
        CEventManager.Instance.FireEvent(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, true);
        EffectLogic el = ComponentFactory.Inst.GetComponent<EffectLogic>(CameraLogic.Instance.GetTarget().gameObject);
        if (el != null)
        {
            el.IsChating = false;
        }
    }

    public static void OnSceneLogicStart()
    {
        GameManager gm = GameManager.gameManager;

        // The scene logic reference is stored first; OnSceneLogicDestroy sets it back to null.
        gm.SceneLogic = GfxLogicBrige.Instance.SceneLogic;

        ObjManager.GetInstance().OnEnterScene();

        gm.ActiveScene.Init();

        if (gm.AutoSearch != null)
        {
            gm.AutoSearch.InitMapConnectPath();
        }

        // When IsDelayProcessMsg is set, network message processing stays paused after scene
        // start; otherwise it resumes here.
        if (GameManager.IsDelayProcessMsg)
        {
            NetworkSystem.Instance.CanProcessMsg = false;
        }
        else
        {
            NetworkSystem.Instance.CanProcessMsg = true;
        }

        int runningScene = GameManager.gameManager.RunningScene;
        Tab_SceneClass sceneClass = DataInstance<Tab_SceneClass>.Instance.GetDataById(runningScene);
        if (sceneClass != null)
        {
            // 进入新场景恢复相机
            if (CameraLogic.Instance != null && sceneClass.RecoverCamera == true)
            {
                // The camera is recovered only for scenes whose row has RecoverCamera set.
                CameraLogic.Instance.FastRecoverCamera(90);
            }

            GfxLogicBrige.Instance.FirstLightMap = sceneClass.FirstLightMap;
            GfxLogicBrige.Instance.SecLightMap = sceneClass.SecondLightMap;

            //进入场景播放声音
            if (runningScene != 0 && PlayerPreferenceData.SystemMusic == 1 && gm.SoundManager.EnableBGM)
            {
                if (sceneClass.BGMusic >= 0)
                {
                    Tab_Sounds sound = DataInstance<Tab_Sounds>.Instance.GetDataById(sceneClass.BGMusic);
                    if (sound == null)
                    {
                        // A missing sound row returns from the whole method, so layer culling and
                        // camera placement below are skipped as well.
                        return;
                    }

                    gm.SoundManager.PlayBGMusic(sceneClass.BGMusic, sound.FadeOutTime, sound.FadeInTime);
                }
            }
        }

        // Layer culling data is loaded on every scene start, after lightmaps and music have been
        // handled.
        gm.GameSettingManager.LoadLayerCullingData();

        //从游戏加载场景到playing中场景加载完后,玩家的坐标还是地图上的默认坐标,这里在显示主城前更新位置,防玩家
        //从默认坐标走到预加载的地表用于预加载还未显示的地表
        if (null != Camera.main)
        {
            Vector3 enterScenePos = GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterScenePos;
            //rayCast
            enterScenePos = Utils.GetTerrainPosition(enterScenePos);

            // The camera sits 8 units above the terrain-snapped spawn point, e.g. ground at y 12
            // puts the camera at y 20.
            enterScenePos.y += 8;
            Camera.main.transform.position = enterScenePos;
        }
    }

    /// <summary>
    /// Reverses OnSceneLogicStart. Active scene data is released if there is any, the scene logic
    /// reference is dropped, and area items are cleared.
    /// </summary>
    public static void OnSceneLogicDestroy()
    {
        GameManager gm = GameManager.gameManager;

        if (gm.ActiveScene != null)
        {
            gm.ActiveScene.RelaseActiveSceneData();
        }

        gm.SceneLogic = null;

        gm.AreaItemManager.ClearAreaItem();
    }

    public static void EnterPowerSave()
    {
        Obj_MainPlayer mp = Singleton<ObjManager>.Instance.MainPlayer;

        // While fitting, camera power saving is left alone. Otherwise it is turned on only when
        // the main player is flying, and turned off in every other case, including when there is
        // no main player.
        if (!Singleton<FittingManager>.Instance.IsFitting)
        {
            if (mp != null && mp.IsFlying)
            {
                GameManager.Instance.PowerSavingModel.SetCameraPowerSaving(true);
            }
            else
            {
                GameManager.Instance.PowerSavingModel.SetCameraPowerSaving(false);
            }
        }

        //如果处于城中，小飞机舵轮进入节电模式时弹出提示
        if (null != mp)
        {
            // The tip appears whenever a main player exists, including while fitting.
            MessageTipManager.ShowTips(11155);
        }
    }

    public static void ExitPowerSave()
    {
        // The camera reset is also skipped while fitting, matching EnterPowerSave.
        if (!Singleton<FittingManager>.Instance.IsFitting)
        {
            GameManager.Instance.PowerSavingModel.ResetCamera();
        }

        //如果处于城中，小飞机舵轮退出节电模式时弹出提示
        if (null != Singleton<ObjManager>.Instance.MainPlayer)
        {
            MessageTipManager.ShowTips(11156);
        }
    }

    public static void BeginAutoCombat()
    {
        // While that UI is open auto-combat does not start. Otherwise the result of
        // MainPlayer.BeginAutoCombat is stored as IsAnyInput, and MainPlayer is not null-checked.
        if (UIManager.GetUIByUIInfo(428) != null)
        {
            return;
        }

        //开始挂机计时
        GameManager.Instance.PowerSavingModel.IsAnyInput = Singleton<ObjManager>.Instance.MainPlayer.BeginAutoCombat();
    }

    public static void BeginAutoOnMainMissionPathSearch()
    {
        // Level 20 and below start main-mission path search at once; from level 21 only the bridge
        // flag OutOfAutoOnMainMissionLevel is raised.
        if (Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.Level <= 20)
        {
            GameManager.gameManager.MissionManager.OnMainMissionPathSearch();
        }
        else
        {
            GfxLogicBrige.Instance.OutOfAutoOnMainMissionLevel = true;
        }
    }

    public static void OnMobaiItemDestroy(int nKingObjId, int nType)
    {
        // An object id not found in the scene does nothing. For a found object, nType 1 shows the
        // flower board and 2 the bomb board, both with value 0, and any other type shows nothing.
        Obj_Character king = Singleton<ObjManager>.Instance.FindObjCharacterInScene(nKingObjId);

        if (null != king)
        {
            if (1 == nType)
            {
                king.ShowDamageBoard(GameDefine_Globe.DAMAGEBOARD_TYPE.KINGMOBAI_FLOWER, 0);
            }
            else if (2 == nType)
            {
                king.ShowDamageBoard(GameDefine_Globe.DAMAGEBOARD_TYPE.KINGMOBAI_BOMB, 0);
            }
        }
    }

    public static void USChatBubbleOnload(GameObject vGo, string text, Camera vCam)
    {
        // vGo must have a parent: the bubble is initialised with that parent and with vGo's local
        // position.
        StroryChatBubble bubble = ComponentFactory.Inst.CheckAndCreateComponent<StroryChatBubble>(vGo, true);
        bubble.InitChatBubble(text, vCam, vGo.transform.parent.gameObject, vGo.transform.localPosition);
    }

    //点击跳过故事
    public static void OnClickSkipStory()
    {
        // The skip sound and the story end run only when skipping is allowed. The end is logged as
        // ended by click, where USStoryEnd logs a normal end.
        if (!Singleton<StoryManager>.Instance.IsCanSkip())
        {
            return;
        }

        //播放跳过剧情速杀
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        Singleton<StoryManager>.Instance.OnStoryEnd(EPrintBehaviorLogID.ID_MovEndByClick);
    }

    /// <summary>
    /// 点击跳过对白
    /// </summary>
    public static void OnClickSkipEcho(GameObject vAttachGo, GameObject vLbl)
    {
        if (!Singleton<StoryManager>.Instance.IsCanSkip())
        {
            return;
        }

        // The label test uses Unity's object truth check, so a destroyed label counts as missing.
        // When the label is present, vAttachGo must carry a UISprite, which is made fully
        // transparent.
        if (vLbl)//是否显示完毕
        {
            vAttachGo.GetComponent<UISprite>().alpha = 0f;

            if (!vLbl.activeSelf)
            {
                vLbl.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 弹出消息框，根据id获取字符串
    /// </summary>
    /// <param name="nId"></param>
    public static void ShowTipsWithId(int nId)
    {
        // Looks up tip text by dictionary id inside MessageTipManager.
        MessageTipManager.ShowTips(nId);
    }

    /// <summary>
    /// 弹出消息框，根据string显示提示
    /// </summary>
    /// <param name="strTips"></param>
    public static void ShowTipsWithContent(string strTips)
    {
        // Shows the given text unchanged.
        MessageTipManager.ShowTips(strTips);
    }

    /// <summary>
    /// 拍照UI的显示与否
    /// </summary>
    /// <param name="bShow"></param>
    public static void ShowTakePhotoUI(bool bShow)
    {
        // Both branches fire the same event and differ only in passing true or false, which is
        // bShow's own value.
        if (true == bShow)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_PlaySnapShotEffect, true);
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_PlaySnapShotEffect, false);
        }
    }

    /// <summary>
    /// 手动操纵改变角色的坐标
    /// </summary>
    /// <param name="tarPos"></param>
    public static void OnJoyStickDragMove(Vector3 tarPos)
    {
        // While flying both checks are skipped. On the ground, both the stop-skill check and the
        // joystick check must pass before RequestMoveTo.
        Obj_MainPlayer mpOne = Singleton<ObjManager>.Instance.MainPlayer;

        // 飞行时可以通过摇杆很方便走到隔着河流的对象切磋等、没必要修改
        if (mpOne.IsFlying)
        {
        }
        else if (!mpOne.IsCanOperate_MoveOfStopCurrentSkill() ||
            !mpOne.IsCanMoveByJoyStick())
        {
            return;
        }

        // Flags are passed as (true, true) here, where a tap move in OnGestureMouseUp passes
        // (true, false).
        mpOne.RequestMoveTo(tarPos, 0f, true, true, null);
    }

    /// <summary>
    /// 改变目标方法，原来的设置下一个技能不打的BUG（因为当点击其他对象的时候才会被设置下一个技能不开）
    /// </summary>
    public static void OnJoyStickDragStopNextSkill()
    {
        Obj_MainPlayer mp = Singleton<ObjManager>.Instance.MainPlayer;
        // The same sentinel values -2 and -1 are written by OnGestureMouseUp and
        // OnJoyStickDragFly.
        mp.SkillCore.NextSkillId = -2;
        mp.CurUseSkillId = -1;

        mp.EnterTempManualModel();
        mp.m_fTempManualTime = 0f;  // 2016-11-2 摇杆使用改成单击面板后进入，这里进入就不需要再计时了
    }

    public static void OnJoyStickDragFly(float angle)
    {
        Obj_MainPlayer mp = Singleton<ObjManager>.Instance.MainPlayer;

        // Flight direction follows the joystick angle after temp manual mode is entered and the
        // queued skill is cleared.
        mp.EnterTempManualModel();
        mp.SkillCore.NextSkillId = -2;
        mp.FlyFowardMove(angle);
    }

    /// <summary>
    /// 手动操纵改变角色的坐标
    /// </summary>
    /// <param name="vPos"></param>
    public static void OnGestureMouseUp(Vector3 vPos)
    {
        // The tap is reported to DotUtil before any filter, so taps that are ignored later are
        // still recorded.
        DotUtil.Inst.ScreenDot(vPos);

        if (UIManager.IsFilterInput())
        {
            return;
        }

        Obj_MainPlayer mpOne = Singleton<ObjManager>.Instance.MainPlayer;
        // The queued skill is cleared even when the tap is then dropped for flying or for a
        // disabled agent.
        mpOne.SkillCore.NextSkillId = -2;

        if (mpOne.IsFlying)
        {
            return;
        }

        // 如果玩家不是AI引擎的NavMeshAgent类移动，点击屏幕应不响应，在骑乘、跳跃向翻滚中通过移动协程的方式移动
        if (null == mpOne.NavAgent || !mpOne.NavAgent.enabled)
        {
            return;
        }

        RaycastHit hit;

        //用ScreenPointToRay会有点问题，改用Camera.ScreenPointToRay
        Ray ray = Camera.main.ScreenPointToRay(vPos);
        // The ray reaches 100 units against layer mask -2053. Only a hit on layer 9 leads to a
        // move, and anything else is dropped with no feedback.
        if (Physics.Raycast(ray, out hit, 100, -2053))
        {
            if (hit.collider.gameObject.layer == 9)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(30006, 1f);

                // The hit point is snapped to the nav mesh before the path is tested.
                Vector3 tarPos = GameManager.gameManager.ActiveScene.GetNavSamplePosition(hit.point);
                NavMeshAgent tAgent = mpOne.NavAgent;
                NavMeshPath tPath = new NavMeshPath();

                // Note:鼠标点击响应协程发移动请求时，右键点击快速连续触发时，当前移动尚未结束，下个移动开始时，
                // 寻路人从尚未结束的移动的中的位置至下个移动目标点的寻路请求不会发生。EnableAgent的方式只是为了
                // 更友好的调用寻路模块，实际上由于协程的执行时机的不确定性，可以认为是随机顺序规划寻路路径。

                // 调用寻路模块需要激活agent组件，然后方可计算路径，不然路径计算数据出错
                bool bEnableAgent = tAgent.enabled;
                tAgent.enabled = true;
                tAgent.CalculatePath(tarPos, tPath);
                // The agent's earlier enabled state is restored at once, so this path probe leaves
                // the agent as it found it.
                tAgent.enabled = bEnableAgent;

                // Only complete paths are accepted; partial or invalid paths drop the tap.
                if (NavMeshPathStatus.PathComplete == tPath.status)
                {
                    // 临时手动模式（不可改的临时手动时间后一定次数的点击才能进入临时手动模式）
                    if (GameManager.gameManager.AutoSearch.IsAutoSearching ||
                        GameManager.gameManager.IsAutoCombat)
                    {
                        // While auto-searching or in auto-combat, the first tap only raises the
                        // count and shows tip 3803, e.g. count 0 to 1 returns. The next tap brings
                        // the count to 2, enters temp manual mode and goes on to move.
                        if (!mpOne.IsTempManualModel)
                        {
                            mpOne.TempManualClickCount += 1;

                            if (mpOne.TempManualClickCount >= 2)
                            {
                                mpOne.EnterTempManualModel();
                            }
                            else
                            {
                                MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString_WithNameSex(3803));
                                return;
                            }
                        }
                    }

                    // If moving is not allowed right now, the destination is queued in NextBehav
                    // and NextDest rather than discarded.
                    if (mpOne.IsCanOperate_Move())
                    {
                        mpOne.CurUseSkillId = -1;

                        // A refused request stops current movement, and an accepted one stores the
                        // target in VecTargetPos. In both cases the click effect, the cleared
                        // skill and target, and the closed find-way UI follow.
                        if (!mpOne.RequestMoveTo(tarPos, 0f, true, false, null))
                        {
                            mpOne.RequestStopMove(true);
                        }
                        else
                        {
                            mpOne.VecTargetPos = tarPos;
                        }

                        //显示点击效果
                        GuestureHandler.instance.SetEffect(tarPos);

                        mpOne.CurUseSkillId = -1;
                        mpOne.MoveTarget = null;

                        //相应鼠标点击时关闭寻路界面
                        UIManager.Instance().CloseOrOpenAutoFindWayUI(false);
                    }
                    else
                    {
                        mpOne.NextBehav = NextBehavior.MOVE;
                        mpOne.NextDest = tarPos;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 人物行为已经反馈后， 设置下一个技能不打的BUG（因为当点击其他对象的时候才会被设置下一个技能不开）
    /// </summary>
    public static void OnJoyStickMouseUp()
    {
        // On release, a flying player that can fly-operate stops forward flight, and one that
        // cannot is left alone; a grounded player has its movement stopped.
        if (null != ObjManager.GetInstance().MainPlayer)
        {
            if (Singleton<ObjManager>.GetInstance().MainPlayer.IsFlying)
            {
                if (Singleton<ObjManager>.GetInstance().MainPlayer.IsCanFlyOperate)
                {
                    Singleton<ObjManager>.GetInstance().MainPlayer.StopFlyFoward();
                    return;
                }
            }
            else
            {
                Singleton<ObjManager>.GetInstance().MainPlayer.RequestStopMove(true);
            }
        }
    }

    public static void OnEndOfSpeech(string jsonStr)
    {
        // The speech result JSON is passed to ChatManager unchanged.
        GameManager.Instance.ChatManager.OnEndOfSpeech(jsonStr);
    }

    public static void OnRequestJPushId(string registrationID)
    {
        // The registration id is sent to the server first, then handed to
        // PushNotificationConnector before tags are set.
        CG_UploadJPushRegistrationID netMsg = new CG_UploadJPushRegistrationID();
        netMsg.RegistrationID = registrationID;
        NetworkSystem.Instance.SendMessage(netMsg);

        PushNotificationConnector.setRegistrationID(registrationID);
        GameManager.Instance.GameSettingManager.SetTags();       //设置标签联运也用
    }

    public static void OnRequestOrderId()
    {
        // Order id creation is handled entirely by BillingManager.
        BillingManager.Instance.RequestOrderId();
    }

    /// <summary>
    /// Collects platform product ids from Tab_RMB and asks the channel SDK for info on each id not
    /// yet in ProductInfoData, the cache that MibeNorGetTradeInfo adds to.
    /// </summary>
    public static void GetAllRMBInfoFromSDK()
    {
        // Keyed by price, so rows with the same price keep only the last product id, e.g. two rows
        // at price 6 leave one entry.
        Dictionary<int/*rbm*/, string/*platformProductId*/> platformProductIds = new Dictionary<int, string>();
        List<Tab_RMB> rmbList = DataInstance<Tab_RMB>.Instance.ListData;

        for (int i = 0; i < rmbList.Count; i++)
        {
            if (string.IsNullOrEmpty(rmbList[i].PlatformProductId))
            {
                continue;
            }

            // If IsTiShenFu is false, every row with a product id counts; if it is true, only rows
            // with ChannelType 3 do.
            if (!GfxLogicBrige.Instance.IsTiShenFu() || rmbList[i].ChannelType == 3)
            {
                platformProductIds[rmbList[i].Price] = rmbList[i].PlatformProductId;
            }
        }

        Dictionary<string, ProductInfoData> dict = GameManager.gameManager.PlayerDataPool.ProductInfoData;
        foreach (var id in platformProductIds.Values)
        {
            if (!dict.ContainsKey(id))
            {
                ChanConnector.GetProductInfo(id);            
            }
        }
    }

    /// <summary>
    /// Reads one product's info from JSON. platformProductId is required; price, currency code and
    /// symbol are optional and keep their defaults when absent.
    /// </summary>
    public static void MibeNorGetTradeInfo(string jsonMsg)
    {
        try
        {
            JsonData json = JsonMapper.ToObject(jsonMsg);
            IDictionary dict = json as IDictionary;
            if (dict != null && dict.Contains("platformProductId"))
            {
                ProductInfoData data = new ProductInfoData();
                data.platformProductId = (string)json["platformProductId"];

                if (dict.Contains("price"))
                {
                    data.realPrice = (string)json["price"];
                }

                if (dict.Contains("currencyCode"))
                {
                    data.currencyCode = (string)json["currencyCode"];
                    // The first currency code received becomes Defaultcurrency, and later codes
                    // never replace it once it is non-empty.
                    if (string.IsNullOrEmpty(Defaultcurrency))
                    {
                        Defaultcurrency = data.currencyCode;
                    }
                }

                if (dict.Contains("currencySymbol"))
                {
                    data.currencySymbol = (string)json["currencySymbol"];
                }

                AddToProductDict(data);
            }
        }
        catch (Exception ex)
        {
            // Any parse or cast failure, e.g. price sent as a JSON number so the string cast
            // fails, is logged here and that product is not cached.
            Debug.LogErrorFormat("[Error]:Exception:{0}\n{1}", ex.Message, ex.StackTrace);
        }

    }

    private static void AddToProductDict(ProductInfoData productInfo)
    {
        Dictionary<string, ProductInfoData> dict = GameManager.gameManager.PlayerDataPool.ProductInfoData;
        // The first entry for an id wins; later trade info for the same id does not update it.
        if (!dict.ContainsKey(productInfo.platformProductId))
        {
            dict.Add(productInfo.platformProductId, productInfo);
        }
    }

    //购买请求
    public static void MibeNorAskPay(string productId)
    {
        try
        {
            // 优惠券不准充值
            if(EnvUtils.IsUNITY_IOS() && GameManager.gameManager.IsUseVoucher)
            {
                Debug.Log("MibeNorAskPay UseVoucher ============> " + productId);
                return;
            }     

            // An empty id sends nothing.
            if (string.IsNullOrEmpty(productId))
            {
                return;
            }

            CG_MibeNorGetTradeInfo_Ask netMsg = new CG_MibeNorGetTradeInfo_Ask();

            // productId is the Tab_RMB row id as text. A non-numeric value throws, is caught
            // below, and no message is sent.
            int rmbId = int.Parse(productId);
            netMsg.rmbId = rmbId;
            Tab_RMB rmb = DataInstance<Tab_RMB>.Instance.GetDataById(rmbId);
            if (rmb != null)
            {
                ProductInfoData info;
                // Real price and currency are added only if trade info for the row's platform
                // product was cached earlier; otherwise only rmbId is set.
                if (GameManager.gameManager.PlayerDataPool.ProductInfoData.TryGetValue(rmb.PlatformProductId, out info))
                {
                    // The cached price is a string converted with the current culture, e.g. "6.99"
                    // becomes 6.99f; a failed conversion is caught before sending.
                    netMsg.realPrice = System.Convert.ToSingle(info.realPrice);
                    netMsg.currencyCode = info.currencyCode;
                }
            }

            NetworkSystem.Instance.SendMessage(netMsg);
        }
        catch (Exception ex)
        {
            Debug.LogErrorFormat("[Error]:Exception:{0}\n{1}", ex.Message, ex.StackTrace);
        }

    }

    /// <summary>
    /// 充值回调
    /// </summary>
    public static void OnPayCallBack(string strProductId)
    {
        // The id is checked for emptiness but not otherwise used; only the purchase dot and three
        // red-point refresh events follow.
        if (string.IsNullOrEmpty(strProductId))
        {
            return;
        }

        SdkEvent.Dot("EventPurchaseOK");

        //购买回调成功尝试刷新新首充
        CEventManager.Instance.FireEvent(EEventType.Event_NewFirstRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowRechargeRedPoint);

        //购买回调成功刷新天羽每日充值
        CEventManager.Instance.FireEvent(EEventType.Event_ShowTianYuRechargeRedPoint);
    }

    /// <summary>
    /// [处理充值完成 向服务器请求验证]服务器有充值成功记录会在主界面左侧上下滑梯按钮处显示一个新的可领取充值
    /// </summary>
    /// <param name="payInfoJson"></param>
    public static void OnRequestPaymentVerify(string payInfoJson)
    {
        if (string.IsNullOrEmpty(payInfoJson))
        {
            return;
        }

        JsonData data = JsonMapper.ToObject(payInfoJson);
        IDictionary dict = data as IDictionary;
        if (null == dict)
        {
            return;
        }

        // Missing keys leave empty strings and a platformId of 0, and the verify request is still
        // sent with them.
        string productId = string.Empty;
        string orderId = string.Empty;
        string receipt = string.Empty;
        int platformId = 0;

        if (dict.Contains("productId"))
            productId = (string)data["productId"];

        if (dict.Contains("orderId"))
            orderId = (string)data["orderId"];

        if (dict.Contains("receipt"))
            receipt = (string)data["receipt"];

        if (dict.Contains("platformId"))
            platformId = System.Convert.ToInt32((string)data["platformId"]);

        BillingManager.Instance.RequestPaymentVerify(productId, orderId, receipt, platformId);
    }

    public static void OnBatteryStateChange(string sState)
    {
        if (string.IsNullOrEmpty(sState))
        {
            return;
        }

        int nState;

        // The parsed number is not used. Any integer string sets IsUpdateBatteryStateNow, and a
        // non-numeric string is ignored.
        if (int.TryParse(sState, out nState))
        {
            GameManager.gameManager.IsUpdateBatteryStateNow = true;
        }
    }

    public static void OnCreateMeshControlHelper(GameObject obj, ModifyDataGroup[] modifyDataGroup, GameObject skinMeshTarget)
    {
        if (modifyDataGroup == null || obj == null)
        {
            return;
        }

        // The helper is added to m_MeshCtrHelpers so OnRemoveMeshControlHelper can find it later
        // by its GameObject.
        MeshControlHelper helper = ComponentFactory.Inst.CheckAndCreateComponent<MeshControlHelper>(obj);
        GameManager.gameManager.m_MeshCtrHelpers.Add(helper);

        // Builds new Gfx_ group and modify objects field by field from the input before Init, e.g.
        // 2 groups of 3 modifies give 2 groups and 6 Gfx_ModifyData.
        Gfx_ModifyDataGroup[] newList = new Gfx_ModifyDataGroup[modifyDataGroup.Length];
        for (int i = 0; i < newList.Length; i++)
        {
            newList[i] = new Gfx_ModifyDataGroup();
            newList[i].name = modifyDataGroup[i].name;
            newList[i].value = modifyDataGroup[i].value;
            // Each group's modifys array must be non-null; only the outer array and obj are
            // checked above.
            newList[i].modifys = new Gfx_ModifyData[modifyDataGroup[i].modifys.Length];

            for (int j = 0; j < newList[i].modifys.Length; j++)
            {
                newList[i].modifys[j] = new Gfx_ModifyData();
                newList[i].modifys[j].name = modifyDataGroup[i].modifys[j].name;
                newList[i].modifys[j].type = modifyDataGroup[i].modifys[j].type;
                newList[i].modifys[j].initialPos = modifyDataGroup[i].modifys[j].initialPos;
                newList[i].modifys[j].upRange = modifyDataGroup[i].modifys[j].upRange;
                newList[i].modifys[j].downRange = modifyDataGroup[i].modifys[j].downRange;
                newList[i].modifys[j].curve = modifyDataGroup[i].modifys[j].curve;
            }
        }

        helper.Init(newList, skinMeshTarget);
    }

    public static void OnRemoveMeshControlHelper(GameObject obj)
    {
        if (GameManager.gameManager.m_MeshCtrHelpers != null && GameManager.gameManager.m_MeshCtrHelpers.Count > 0)
        {
            for (int i = 0; i < GameManager.gameManager.m_MeshCtrHelpers.Count; i++)
            {
                if (GameManager.gameManager.m_MeshCtrHelpers[i] != null)
                {
                    // Removes helpers whose GameObject is obj or compares equal to null under
                    // Unity's destroyed-object rule; null list slots are skipped and stay in the
                    // list.
                    if (GameManager.gameManager.m_MeshCtrHelpers[i].gameObject == null || GameManager.gameManager.m_MeshCtrHelpers[i].gameObject == obj)
                    {
                        GameManager.gameManager.m_MeshCtrHelpers[i].Remove();
                        GameManager.gameManager.m_MeshCtrHelpers.RemoveAt(i);
                        // Stepping i back undoes RemoveAt's shift, so the element moved into slot
                        // i is checked next, e.g. after removing index 2 the old index 3 is tested
                        // at 2.
                        i--;
                    }
                }
            }
        }
    }

    public static void OnSetSceneSpecialEffectState(int nState)
    {
        // Passes the pillar state straight to the server.
        CG_SetPillarState netMsg = new CG_SetPillarState();
        netMsg.state = nState;
        NetworkSystem.Instance.SendMessage(netMsg);
    }

    public static void OnSetSceneSpecialModelAndEffectState(int nState)
    {
        // Passes the state straight to the server in its own message type.
        CG_SetPanGuFuStateEffect netMsg = new CG_SetPanGuFuStateEffect();
        netMsg.state = nState;
        NetworkSystem.Instance.SendMessage(netMsg);
    }

    public static void OnPillarLogicAwake(List<GameObject> lstObj)
    {
        // Needs at least six objects; indices 0 to 5 are passed in order, and a shorter list
        // throws.
        GameManager.Instance.CreatePillarLogicHelper(lstObj[0], lstObj[1], lstObj[2], lstObj[3], lstObj[4], lstObj[5]);
    }

    public static void OnPillarLogicStart()
    {
        // Start, OnEnable and OnDisable are forwarded only while GameManager holds a
        // PillarLogicHelper.
        if (GameManager.Instance.PillarLogicHelper != null)
        {
            GameManager.Instance.PillarLogicHelper.Start();
        }
    }

    public static void OnPillarLogicEnable()
    {
        if (GameManager.Instance.PillarLogicHelper != null)
        {
            GameManager.Instance.PillarLogicHelper.OnEnable();
        }
    }

    public static void OnPillarLogicDisable()
    {
        if (GameManager.Instance.PillarLogicHelper != null)
        {
            GameManager.Instance.PillarLogicHelper.OnDisable();
        }
    }

    public static void OnPillarLogicDestroy()
    {
        // Removal is left to GameManager, with no null check here.
        GameManager.Instance.RemovePillarLogicHelper();
    }

    /// <summary>
    /// 处理剧情中的设置模型为主角模型
    /// </summary>
    public static void USSetMainPlayer(GameObject vAffectedObj, List<string> lstAnimName, USGameSetMainPlayer vScript)
    {
        // The model row depends on MenPai and sex: Sex 1 uses DefaultModel, and any other value
        // uses FemaleModel.
        Tab_OccupationBase mMenpaiInfo = DataInstance<Tab_OccupationBase>.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AttrData.MenPai);
        if (mMenpaiInfo != null)
        {
            Tab_CharModel charModelInfo = null;
            if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
            {
                charModelInfo = DataInstance<Tab_CharModel>.Instance.GetDataById(mMenpaiInfo.DefaultModel);
            }
            else
            {
                charModelInfo = DataInstance<Tab_CharModel>.Instance.GetDataById(mMenpaiInfo.FemaleModel);
            }
            if (charModelInfo != null)
            {
                // Queues one animation load per name. The path is AnimPath, a slash and the name,
                // e.g. "A/B" and "run" give "A/B/run", and the result is delivered to
                // vScript.OnLoadAnimation together with the name.
                for (int i = 0; i < lstAnimName.Count; i++)
                {
                    StringBuilder animName = MyStrBuilder.Get();
                    animName.Append(charModelInfo.AnimPath);
                    animName.Append("/");
                    animName.Append(lstAnimName[i]);

                    GfxLogicBrige.Instance.ABManager.AddLoadTask(new AnimationLoadTask(animName.ToString(), vScript.OnLoadAnimation, lstAnimName[i], -1, vScript.gameObject));
                    // The pooled builder is recycled only after ToString, so the path string is
                    // already taken out.
                    MyStrBuilder.Recycle(animName);
                }

                if (vScript.wingObj != null)
                {
                    // If the wing and the affected object have parents with different names and
                    // the wing is not set yet, nothing more happens; otherwise ChangeWing runs as
                    // a coroutine.
                    if (vScript.wingObj.transform.parent.name != vAffectedObj.transform.parent.name && !vScript.IsSetWing)
                    {
                        return;
                    }
                    StartCoroutineManager.inst.StartCoroutine(ChangeWing(vScript, vAffectedObj));
                }
            }
        }
    }

    private static IEnumerator ChangeWing(USGameSetMainPlayer vScript, GameObject vAffectedObj)
    {
        // wingObj is checked again after the end-of-frame wait, so a wing destroyed in the
        // meantime ends the coroutine.
        yield return new WaitForEndOfFrame();
        if (vScript.wingObj == null)
        {
            yield break;
        }
        int wingID = 0;

        //播放本地翅膀
        wingID = GameManager.gameManager.PlayerDataPool.WingData.WingId;

        Tab_WingTransmog tWing = DataInstance<Tab_WingTransmog>.Instance.GetDataById(wingID);

        if (tWing == null)
        {
            yield break;
        }

        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (mainPlayer == null)
        {
            yield break;
        }

        // Integer division picks the wing model slot, e.g. MenPai 25 gives 1 and MenPai 30 gives
        // 2; a list shorter than that ends the coroutine.
        int wingModelIndex = mainPlayer.MenPai / 10 - 1;

        if (tWing.WingModelIDList.Count <= wingModelIndex)
        {
            yield break;
        }

        Tab_CharWing charWing = DataInstance<Tab_CharWing>.Instance.GetDataById(tWing.WingModelIDList[wingModelIndex]);

        if (charWing == null)
        {
            yield break;
        }

        string strMountModel = charWing.MountModel;
        string bindpoint = charWing.BindPoint;

        if (vAffectedObj)
        {
            Transform BonePoint = vAffectedObj.transform.Find(bindpoint);
            Transform wingTrans = vScript.wingObj.transform;
            if (BonePoint != null)
            {
                //先把表现挂接的特效隐藏 翅膀的特效让特效库自己处理
                for (int i = BonePoint.childCount - 1; i >= 0; i--)
                {
                    Transform child = BonePoint.GetChild(i);
                    if (child.name.Contains("FXController"))
                    {
                        UnityEngine.Object.DestroyImmediate(child.gameObject);
                    }
                }

                //设置摄像机裁剪掩码
                NGUITools.SetChildLayer(wingTrans, 19);

                // The reparented wing gets zero offset, identity rotation and the row's scale.
                // IsSetWing then lets later USSetMainPlayer calls through its parent-name check.
                wingTrans.parent = BonePoint;
                wingTrans.localPosition = Vector3.zero;
                wingTrans.localRotation = Quaternion.identity;
                wingTrans.localScale = new Vector3(charWing.ScaleX, charWing.ScaleY, charWing.ScaleZ);
                vScript.IsSetWing = true;
            }

            if (vScript.IsShowCurEquipWing && BonePoint != null)
            {
                // The equipped wing model is loaded under the bind point, but AsyncLoadWingOK
                // deactivates and destroys the instance as soon as it arrives.
                GameManager.gameManager.ABManager.AddLoadTask(new CharModelLoadTask(strMountModel, 11, BonePoint.gameObject, AsyncLoadWingOK));
            }
        }
    }

    private static void AsyncLoadWingOK(string name, GameObject objInst, object param1, object param2, object param3)
    {
        if (objInst.activeSelf)
        {
            objInst.SetActive(false);
        }

        GameObject.Destroy(objInst);
    }

    /// <summary>
    /// 处理剧情中的换装备
    /// </summary>
    public static void USSetWing(USGameSetWing vScript)
    {
        // Uses the same wing table lookup and MenPai slot rule as ChangeWing.
        int wingID = GameManager.gameManager.PlayerDataPool.WingData.WingId;

        Tab_WingTransmog tWing = DataInstance<Tab_WingTransmog>.Instance.GetDataById(wingID);

        if (tWing == null)
        {
            return;
        }

        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (mainPlayer == null)
        {
            return;
        }

        int wingModelIndex = mainPlayer.MenPai / 10 - 1;

        if (tWing.WingModelIDList.Count <= wingModelIndex)
        {
            return;
        }

        Tab_CharWing wing = DataInstance<Tab_CharWing>.Instance.GetDataById(tWing.WingModelIDList[wingModelIndex]);

        if (wing == null)
        {
            return;
        }

        string bindpoint = wing.BindPoint;
        string dummy = wing.Dummy;

        GameObject pbj = vScript.GetParentObj();
        if (pbj)
        {
            // The bind path is BindPoint plus "/Wing", e.g. "A/B" gives "A/B/Wing".
            string bind = "Wing";
            StringBuilder bindpath = MyStrBuilder.Get();
            bindpath.Append(bindpoint);
            bindpath.Append("/");
            bindpath.Append(bind);
            string path = bindpath.ToString();
            MyStrBuilder.Recycle(bindpath);

            Transform transBind = pbj.transform.Find(path);
            if ((transBind != null) && vScript.IsEnable())
            {
                Transform transDummy = transBind.Find(dummy);
                GameObject dummyObj = vScript.GetDummyObj();

                if (dummyObj && transDummy)
                {
                    //保存该骨骼下所有的蒙皮
                    SkinnedMeshRenderer[] smrs = transBind.GetComponentsInChildren<SkinnedMeshRenderer>();
                    //改变父节点
                    vScript.ChangeParent(dummyObj.transform, transDummy);
                    //改变Prefab的名字 和 空骨骼一样
                    dummyObj.name = transDummy.name;
                    //给动画的prefab赋值动画ctrl文件
                    vScript.ChangeAnim(dummyObj, wing.AnimPath);

                    //把该骨骼下的所有的transform 都copy出来，用来改变蒙皮的bone和rootbone
                    Transform[] allBoneTrans = dummyObj.GetComponentsInChildren<Transform>();

                    // Each skinned mesh's bones are pointed at same-named transforms under
                    // dummyObj in smr.bones order. A name with several matches adds each of them,
                    // and a name with no match drops that bone.
                    for (int i = 0; i < smrs.Length; i++)
                    {
                        SkinnedMeshRenderer smr = smrs[i];
                        List<Transform> transArry = MyListPool<Transform>.Get();
                        //拿到蒙皮绑定的rootbone的名字
                        string rootBoneName = smr.rootBone.name;
                        //拿到蒙皮绑定所有的bone的名字
                        for (int j = 0; j < smr.bones.Length; j++)
                        {
                            Transform bonePer = smr.bones[j];
                            for (int k = 0; k < allBoneTrans.Length; k++)
                            {
                                Transform allBonePer = allBoneTrans[k];
                                if (allBonePer.name.Equals(bonePer.name))
                                {
                                    transArry.Add(allBonePer);
                                }
                            }
                        }
                        smr.bones = transArry.ToArray();
                        MyListPool<Transform>.Recycle(transArry);
                        //改变rootbone
                        for (int l = 0; l < allBoneTrans.Length; l++)
                        {
                            Transform rootBone = allBoneTrans[l];
                            if (rootBone.name.Equals(rootBoneName))
                            {
                                smr.rootBone = rootBone;
                            }
                        }
                    }

                    //变量剧情骨骼父节点,destroy
                    transDummy.parent = null;
                    UnityEngine.Object.Destroy(transDummy.gameObject);
                }
            }
        }
    }

    public static void USStoryEnd()
    {
        // Logs a normal end, where OnClickSkipStory logs an end by click.
        Singleton<StoryManager>.Instance.OnStoryEnd(EPrintBehaviorLogID.ID_MovEndByNormal);
    }

    /// <summary>
    /// 点击继续故事
    /// </summary>
    public static void USStoryPurseControl()
    {
        // The continue sound plays before the event fires.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        CEventManager.Instance.FireEvent(EEventType.Event_USStoryPurseControl);
    }

    /// <summary>
    /// 通过剧情文件传送
    /// </summary>
    public static void USTransmit(int transmitId)
    {
        // Sends the transmit id only when NetworkSystem exists; otherwise the call does nothing.
        if (NetworkSystem.Instance != null)
        {
            CG_TRANSMIT netMsg = new CG_TRANSMIT();
            netMsg.transmitId = transmitId;
            NetworkSystem.Instance.SendMessage(netMsg);
        }
    }

    /// <summary>
    /// 播放剧情中的对白
    /// </summary>
    public static void USShowTxtStroy(int dialogId, float Duration, USUIShowDialog vScript)
    {
        // vScript.OnDialogStop goes along with the dialog id and duration, so the dialog handler
        // can report back when it stops.
        CEventManager.Instance.FireEvent(EEventType.Event_ShowTxtStory, dialogId, Duration, vScript.OnDialogStop);
    }
    #endregion
}
