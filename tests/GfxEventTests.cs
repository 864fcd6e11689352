using System;
using System.Collections.Generic;
using System.IO;
using Games.LogicObj;
using Shark;
using UnityEngine;
using Xunit;

// the engine-layer events that GfxEventHandler.RegistEvent joins, fired as the engine or the SDK's native side fires them
public class GfxEventTests : IDisposable
{
    readonly GameServer.Server m_Server;
    readonly StringWriter m_Output = new StringWriter();
    readonly List<string> m_Fired = new List<string>();
    static GfxEventManager Gfx
    {
        get { return GfxLogicBrige.GfxEventManager; }
    }

    public GfxEventTests()
    {
        m_Server = StartTests.BootAndConnect(m_Output);
        UIManager.CloseUI(UIInfo.LoginUI);
    }

    public void Dispose()
    {
        m_Server.Execute("quit");
    }

    [Fact]
    public void EngineEventsSendTheirMessages()
    {
        var log = StartTests.WithLog(() =>
        {
            Gfx.FireEvent(GfxEventType.USTransmit, 7);
            Gfx.FireEvent(GfxEventType.SetSceneSpecialEffectState, 1);
            Gfx.FireEvent(GfxEventType.SetSceneSpecialModelAndEffectState, 2);
            Gfx.FireEvent(GfxEventType.RequestJPushId, "abc");
        });
        m_Server.Execute("wait CG_UploadJPushRegistrationID");
        Assert.Contains("recv CG_TRANSMIT {\"transmitId\":7}", m_Output.ToString());
        Assert.Contains("recv CG_SetPillarState {\"state\":1}", m_Output.ToString());
        Assert.Contains("recv CG_SetPanGuFuStateEffect {\"state\":2}", m_Output.ToString());
        Assert.Contains("recv CG_UploadJPushRegistrationID {\"RegistrationID\":\"abc\"}", m_Output.ToString());
        Assert.Contains("PushNotificationConnector.setRegistrationID(abc)", log);
        Assert.Contains("PushNotificationConnector.setTags(server_0)", log);
    }

    [Fact]
    public void SdkEventsSetFlagsShowTipsAndBoxes()
    {
        bool wasBound = PlayerPreferenceData.IsSdkAlreadyBind;
        Action onPanel = () => m_Fired.Add("Panel"), onRed = () => m_Fired.Add("RedPoint");
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBindSdkAccountPanel, onPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckBindSdkAccountRedPoint, onRed);
        try
        {
            PlayerPreferenceData.IsSdkAlreadyBind = false;
            Gfx.FireEvent(GfxEventType.BindSdkAccountSuccess, "");
            Assert.True(PlayerPreferenceData.IsSdkAlreadyBind);
            Assert.Equal(new[] { "Panel", "RedPoint" }, m_Fired);

            Gfx.FireEvent(GfxEventType.ShowTips, 11155);
            Assert.Contains("TipUIRoot/Tip \"" + StrDictionary.GetClientDictionaryString(11155) + "\"", UIDriver.Dump());
            Gfx.FireEvent(GfxEventType.ShowTips, "hello");
            Assert.Contains("TipUIRoot/Tip \"hello\"", UIDriver.Dump());

            // the power-save tips show only with a main player in the scene
            Gfx.FireEvent(GfxEventType.ExitPowerSave);
            Assert.Contains("TipUIRoot/Tip \"hello\"", UIDriver.Dump());
            StartTests.EnterScene(m_Server, "\"sceneclass\":2");
            Gfx.FireEvent(GfxEventType.EnterPowerSave);
            Assert.Contains("TipUIRoot/Tip \"" + StrDictionary.GetClientDictionaryString(11155) + "\"", UIDriver.Dump());
            Gfx.FireEvent(GfxEventType.ExitPowerSave);
            Assert.Contains("TipUIRoot/Tip \"" + StrDictionary.GetClientDictionaryString(11156) + "\"", UIDriver.Dump());

            Gfx.FireEvent(GfxEventType.BatteryStateChange, "x");
            Assert.False(GameManager.gameManager.IsUpdateBatteryStateNow);
            Gfx.FireEvent(GfxEventType.BatteryStateChange, "50");
            Assert.True(GameManager.gameManager.IsUpdateBatteryStateNow);

            Gfx.FireEvent(GfxEventType.ShowExitGameMsgBox, "");
            StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.MessageBox) != null);
            Assert.Contains("Content \"" + StrDictionary.GetClientDictionaryString(47011) + "\"", UIDriver.Dump());
            Assert.Null(UIDriver.Click("MessageUIRoot/MessageBox/OK"));
            Assert.True(Player.QuitRequested);

            Gfx.FireEvent(GfxEventType.AndroidBackToLogin, "");
            StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoginUI) != null);
            Assert.False(NetWorkHelper.Instance.IsConnected);
        }
        finally
        {
            PlayerPreferenceData.IsSdkAlreadyBind = wasBound;
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBindSdkAccountPanel, onPanel);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckBindSdkAccountRedPoint, onRed);
        }
    }

    [Fact]
    public void SceneStoryAndCameraEventsReachTheGame()
    {
        Action<bool> onPaoPao = b => m_Fired.Add("PaoPao " + b), onPhoto = b => m_Fired.Add("Photo " + b);
        Action onPurse = () => m_Fired.Add("Purse");
        Action<int, float, Action> onTxt = (id, dur, stop) => { m_Fired.Add("Txt " + id + " " + dur); stop(); };
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, onPaoPao);
        CEventManager.Instance.RegisterEvent(EEventType.Event_PlaySnapShotEffect, onPhoto);
        CEventManager.Instance.RegisterEvent(EEventType.Event_USStoryPurseControl, onPurse);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowTxtStory, onTxt);
        var camera = ComponentFactory.Inst.CheckAndCreateComponent<CameraLogic>(new GameObject("MainCamera"));
        try
        {
            NetworkSystem.Instance.CanProcessMsg = false;
            GfxLogicBrige.Instance.SceneLogic = new GameObject("SceneLogic").AddComponent<SceneLogic>();
            Gfx.FireEvent(GfxEventType.SceneLogicStart);
            Assert.Same(GfxLogicBrige.Instance.SceneLogic, GameManager.gameManager.SceneLogic);
            Assert.True(NetworkSystem.Instance.CanProcessMsg);

            camera.Target = new GameObject("Npc");
            Gfx.FireEvent(GfxEventType.UpdateCameraOnChat);
            Gfx.FireEvent(GfxEventType.CameraFinishChat);
            Gfx.FireEvent(GfxEventType.ShowTakePhotoUI, true);
            Gfx.FireEvent(GfxEventType.USStoryPurseControl);
            var dialog = new GameObject("Dialog").AddComponent<USUIShowDialog>();
            Gfx.FireEvent(GfxEventType.USShowTxtStroy, 12, 1.5f, dialog);
            Singleton<StoryManager>.Instance.IsPlaying = true;
            Gfx.FireEvent(GfxEventType.ClickSkipStory);
            Assert.False(Singleton<StoryManager>.Instance.IsCanSkip());
            Assert.Equal(new[] { "PaoPao False", "PaoPao True", "Photo True", "Purse", "Txt 12 1.5" }, m_Fired);
        }
        finally
        {
            UnityEngine.Object.Destroy(camera.gameObject);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, onPaoPao);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_PlaySnapShotEffect, onPhoto);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_USStoryPurseControl, onPurse);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowTxtStory, onTxt);
        }
    }
}
