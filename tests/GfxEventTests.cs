/*
 * Fires GfxEventManager events by hand and checks what the game does with them: messages the
 * server receives, lines in the captured log, flags, tips, a message box and the hand-over of
 * scene logic. It also checks the CEventManager events recorded in Fired. Each test starts with
 * the login screen closed by the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Games.LogicObj;
using Shark;
using UnityEngine;
using Xunit;

// the engine-layer events that GfxEventHandler.RegistEvent joins, fired as the engine or the SDK's native side fires them
public class GfxEventTests : GameSession
{
    static GfxEventManager Gfx
    {
        get { return GfxLogicBrige.GfxEventManager; }
    }

    public GfxEventTests()
    {
        UIManager.CloseUI(UIInfo.LoginUI);
    }

    [Fact]
    public void EngineEventsSendTheirMessages()
    {
        // WithLog captures what is logged while the four events fire. Waiting for the last message
        // before reading Output ensures all four have arrived.
        var log = StartTests.WithLog(() =>
        {
            Gfx.FireEvent(GfxEventType.USTransmit, 7);
            Gfx.FireEvent(GfxEventType.SetSceneSpecialEffectState, 1);
            Gfx.FireEvent(GfxEventType.SetSceneSpecialModelAndEffectState, 2);
            Gfx.FireEvent(GfxEventType.RequestJPushId, "abc");
        });
        Server.Execute("wait CG_UploadJPushRegistrationID");
        Assert.Contains("recv CG_TRANSMIT {\"transmitId\":7}", Output.ToString());
        Assert.Contains("recv CG_SetPillarState {\"state\":1}", Output.ToString());
        Assert.Contains("recv CG_SetPanGuFuStateEffect {\"state\":2}", Output.ToString());
        Assert.Contains("recv CG_UploadJPushRegistrationID {\"RegistrationID\":\"abc\"}", Output.ToString());
        Assert.Contains("PushNotificationConnector.setRegistrationID(abc)", log);
        Assert.Contains("PushNotificationConnector.setTags(server_0)", log);
    }

    [Fact]
    public void SdkEventsSetFlagsShowTipsAndBoxes()
    {
        // The bind flag is saved and restored in finally, since it lives outside the per-test
        // game.
        bool wasBound = PlayerPreferenceData.IsSdkAlreadyBind;
        Listen(EEventType.Event_UpdateBindSdkAccountPanel, EEventType.Event_CheckBindSdkAccountRedPoint);
        try
        {
            PlayerPreferenceData.IsSdkAlreadyBind = false;
            Gfx.FireEvent(GfxEventType.BindSdkAccountSuccess, "");
            Assert.True(PlayerPreferenceData.IsSdkAlreadyBind);
            Assert.Equal(new[] { "UpdateBindSdkAccountPanel", "CheckBindSdkAccountRedPoint" }, Fired);

            // A number is looked up in the client dictionary; a string is shown as is.
            Gfx.FireEvent(GfxEventType.ShowTips, 11155);
            Assert.Contains("TipUIRoot/Tip \"" + StrDictionary.GetClientDictionaryString(11155) + "\"", UIDriver.Dump());
            Gfx.FireEvent(GfxEventType.ShowTips, "hello");
            Assert.Contains("TipUIRoot/Tip \"hello\"", UIDriver.Dump());

            // the power-save tips show only with a main player in the scene
            Gfx.FireEvent(GfxEventType.ExitPowerSave);
            // With no main player yet, the tip still reads "hello".
            Assert.Contains("TipUIRoot/Tip \"hello\"", UIDriver.Dump());
            StartTests.EnterScene(Server, "\"sceneclass\":2");
            Gfx.FireEvent(GfxEventType.EnterPowerSave);
            Assert.Contains("TipUIRoot/Tip \"" + StrDictionary.GetClientDictionaryString(11155) + "\"", UIDriver.Dump());
            Gfx.FireEvent(GfxEventType.ExitPowerSave);
            Assert.Contains("TipUIRoot/Tip \"" + StrDictionary.GetClientDictionaryString(11156) + "\"", UIDriver.Dump());

            // A value that is not a number leaves the battery flag off; "50" turns it on.
            Gfx.FireEvent(GfxEventType.BatteryStateChange, "x");
            Assert.False(GameManager.gameManager.IsUpdateBatteryStateNow);
            Gfx.FireEvent(GfxEventType.BatteryStateChange, "50");
            Assert.True(GameManager.gameManager.IsUpdateBatteryStateNow);

            Gfx.FireEvent(GfxEventType.ShowExitGameMsgBox, "");
            StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.MessageBox) != null);
            Assert.Contains("Content \"" + StrDictionary.GetClientDictionaryString(47011) + "\"", UIDriver.Dump());
            // OK on the exit box asks the player to quit.
            Assert.Null(UIDriver.Click("MessageUIRoot/MessageBox/OK"));
            Assert.True(Player.QuitRequested);

            // Back-to-login outside a load opens Login at once and drops the connection.
            Gfx.FireEvent(GfxEventType.AndroidBackToLogin, "");
            StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoginUI) != null);
            Assert.False(NetWorkHelper.Instance.IsConnected);
        }
        finally
        {
            PlayerPreferenceData.IsSdkAlreadyBind = wasBound;
        }
    }

    [Fact]
    public void SceneStoryAndCameraEventsReachTheGame()
    {
        Listen(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, EEventType.Event_PlaySnapShotEffect, EEventType.Event_USStoryPurseControl, EEventType.Event_ShowTxtStory);
        var camera = ComponentFactory.Inst.CheckAndCreateComponent<CameraLogic>(new GameObject("MainCamera"));
        // Message processing is paused first, so the assert below shows that SceneLogicStart turns
        // it back on while copying the bridge's SceneLogic into GameManager.
        NetworkSystem.Instance.CanProcessMsg = false;
        GfxLogicBrige.Instance.SceneLogic = new GameObject("SceneLogic").AddComponent<SceneLogic>();
        Gfx.FireEvent(GfxEventType.SceneLogicStart);
        Assert.Same(GfxLogicBrige.Instance.SceneLogic, GameManager.gameManager.SceneLogic);
        Assert.True(NetworkSystem.Instance.CanProcessMsg);

        // The camera gets a target before the chat events, which close and then reopen the NPC
        // bubble root.
        camera.Target = new GameObject("Npc");
        Gfx.FireEvent(GfxEventType.UpdateCameraOnChat);
        Gfx.FireEvent(GfxEventType.CameraFinishChat);
        Gfx.FireEvent(GfxEventType.ShowTakePhotoUI, true);
        Gfx.FireEvent(GfxEventType.USStoryPurseControl);
        var dialog = new GameObject("Dialog").AddComponent<USUIShowDialog>();
        // ShowTxtStory receives the id, the time and an Action, not the dialog object itself.
        Gfx.FireEvent(GfxEventType.USShowTxtStroy, 12, 1.5f, dialog);
        // With a story marked as playing, the skip click leaves the story no longer skippable.
        Singleton<StoryManager>.Instance.IsPlaying = true;
        Gfx.FireEvent(GfxEventType.ClickSkipStory);
        Assert.False(Singleton<StoryManager>.Instance.IsCanSkip());
        Assert.Equal(new[] { "CloseOrOpenNpcPaoPaoRoot(False)", "CloseOrOpenNpcPaoPaoRoot(True)", "PlaySnapShotEffect(True)", "USStoryPurseControl", "ShowTxtStory(12,1.5,System.Action)" }, Fired);
    }
}
