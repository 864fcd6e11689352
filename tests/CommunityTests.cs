/*
 * Drives the community screens through Show and Click: the customer-service panel, the FB
 * community panel and the SDK bind panel. It checks each CG_Community_Ask the server receives, the
 * calls written to the captured log and which buttons are shown. A server GC_Community_Ret is sent
 * to check which panel events fire for each Id and Type.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Xunit;

public class CommunityTests : GameSession
{
    [Fact]
    public void KeFuOpensItsUrlAndCloses()
    {
        Show(EUIID.FBKefuPanel);
        // GoNow writes the URL it opens to the captured log; Close removes the panel, so the
        // lookup returns null.
        Click("PopUIRoot/FBKefuPanel/GoNow");
        Assert.Contains("Application.OpenURL https://community.example/kefu", Log.ToString());
        Click("PopUIRoot/FBKefuPanel/Close");
        Assert.Null(UIManager.GetUIByUIInfo(EUIID.FBKefuPanel));
    }

    [Fact]
    public void CommunityRetFiresThePanelEventsOfItsIdOnlyForTheRewardType()
    {
        Listen(EEventType.Event_UpdateFBCommunityPanel, EEventType.Event_CheckFBCommunityRedPoint, EEventType.Event_UpdateBindSdkAccountPanel, EEventType.Event_CheckBindSdkAccountRedPoint);
        // Only Type 1 fires anything. Id 1 fires the FB panel events, Id 3 the bind ones, and Id 2
        // none of the four.
        Send("GC_Community_Ret {\"Id\":1,\"Type\":2}");
        Send("GC_Community_Ret {\"Id\":2,\"Type\":1}");
        Send("GC_Community_Ret {\"Id\":1,\"Type\":1}");
        Assert.Equal(new[] { "UpdateFBCommunityPanel", "CheckFBCommunityRedPoint" }, Fired);
        Fired.Clear();
        Send("GC_Community_Ret {\"Id\":3,\"Type\":1}");
        Assert.Equal(new[] { "UpdateBindSdkAccountPanel", "CheckBindSdkAccountRedPoint" }, Fired);
    }

    /// <summary>
    /// Returns the listed names whose objects under the panel are active, comma-joined in the given
    /// order, or "" when none are.
    /// </summary>
    static string Buttons(string panel, params string[] names)
    {
        return string.Join(",", Array.FindAll(names, n => Shown(panel + n)));
    }

    [Fact]
    public void FBPanelAsksOnceJoinsAndClaimsTheReward()
    {
        const string Panel = "PopUIRoot/FBCommunityPanel/";
        var missions = GameManager.gameManager.MissionManager.Missions;
        Show(EUIID.FBCommunityPanel);
        // Opening the panel asks for Id 1 with Type 2, sets the clicked flag and lists two
        // entries, with only Join shown.
        Assert.Equal("{\"Id\":1,\"Type\":2}", Recv("CG_Community_Ask"));
        Assert.True(missions.GetMissionFlagById(EMissionFlagId.EMF_AlreadyClickFBCommunityPanel));
        Assert.Equal(2, UIDriver.Find(Panel + "Grid").transform.childCount);
        Assert.Equal("Join", Buttons(Panel, "Join", "GetReward", "GoNow"));

        // Join sends Type 3 and opens the community URL, after which GetReward replaces Join.
        Click(Panel + "Join");
        Assert.Equal("{\"Id\":1,\"Type\":3}", Recv("CG_Community_Ask"));
        Assert.Contains("Application.OpenURL https://community.example/fb", Log.ToString());
        Assert.Equal("GetReward", Buttons(Panel, "Join", "GetReward", "GoNow"));

        Click(Panel + "GetReward");
        Assert.Equal("{\"Id\":1,\"Type\":1}", Recv("CG_Community_Ask"));
        // The reward flag is set before the reply, so that the panel refresh triggered by the
        // reply shows GoNow. Send waits for that button instead of the usual mark.
        missions.SetMissionFlagById(EMissionFlagId.EMF_AlreadyGetFacebookReward, true);
        Send("GC_Community_Ret {\"Id\":1,\"Type\":1}", () => Shown(Panel + "GoNow"));
        Assert.Equal("GoNow", Buttons(Panel, "Join", "GetReward", "GoNow"));
        Click(Panel + "Close");
        Assert.Null(UIManager.GetUIByUIInfo(EUIID.FBCommunityPanel));
    }

    [Fact]
    public void BindPanelBindsThroughTheSdkAndClaimsTheReward()
    {
        const string Panel = "PopUIRoot/BindSdkAccountPanel/";
        // The bind flag is cleared both before and after the test, since it lives outside the
        // per-test game.
        PlayerPreferenceData.IsSdkAlreadyBind = false;
        try
        {
            Show(EUIID.BindSdkAccountPanel);
            Assert.Equal(1, UIDriver.Find(Panel + "Grid").transform.childCount);
            Assert.Equal("Bind", Buttons(Panel, "Bind", "GetReward", "AlreadyGot"));
            // Bind hands off to the SDK's user center, which only logs here; the success event is
            // then fired by hand.
            Click(Panel + "Bind");
            Assert.Contains("ChanConnector.EnterUserCenter()", Log.ToString());

            GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.BindSdkAccountSuccess, "");
            Assert.Equal("GetReward", Buttons(Panel, "Bind", "GetReward", "AlreadyGot"));
            Click(Panel + "GetReward");
            Assert.Equal("{\"Id\":3,\"Type\":1}", Recv("CG_Community_Ask"));

            // As on the FB panel, the flag is set first and the reply's refresh is awaited until
            // AlreadyGot shows.
            GameManager.gameManager.MissionManager.Missions.SetMissionFlagById(EMissionFlagId.EMF_AlreadyGetBindSdkAccountReward, true);
            Send("GC_Community_Ret {\"Id\":3,\"Type\":1}", () => Shown(Panel + "AlreadyGot"));
            Assert.Equal("AlreadyGot", Buttons(Panel, "Bind", "GetReward", "AlreadyGot"));
        }
        finally
        {
            PlayerPreferenceData.IsSdkAlreadyBind = false;
        }
    }
}
