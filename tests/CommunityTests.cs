using System;
using System.Collections.Generic;
using Shark;
using Xunit;

public class CommunityTests : GameSessionTests
{
    [Fact]
    public void KeFuOpensItsUrlAndCloses()
    {
        Show(EUIID.FBKefuPanel);
        Click("PopUIRoot/FBKefuPanel/GoNow");
        Assert.Contains("Application.OpenURL https://community.example/kefu", m_Log.ToString());
        Click("PopUIRoot/FBKefuPanel/Close");
        Assert.Null(UIManager.GetUIByUIInfo(EUIID.FBKefuPanel));
    }

    [Fact]
    public void CommunityRetFiresThePanelEventsOfItsIdOnlyForTheRewardType()
    {
        var fired = new List<EEventType>();
        var types = new[] { EEventType.Event_UpdateFBCommunityPanel, EEventType.Event_CheckFBCommunityRedPoint, EEventType.Event_UpdateBindSdkAccountPanel, EEventType.Event_CheckBindSdkAccountRedPoint };
        var handlers = new List<Action>();
        foreach (var type in types)
        {
            Action h = () => fired.Add(type);
            handlers.Add(h);
            CEventManager.Instance.RegisterEvent(type, h);
        }
        try
        {
            Send("GC_Community_Ret {\"Id\":1,\"Type\":2}", () => true);
            Send("GC_Community_Ret {\"Id\":2,\"Type\":1}", () => true);
            Send("GC_Community_Ret {\"Id\":1,\"Type\":1}", () => fired.Count >= 2);
            Assert.Equal(new[] { types[0], types[1] }, fired);
            fired.Clear();
            Send("GC_Community_Ret {\"Id\":3,\"Type\":1}", () => fired.Count >= 2);
            Assert.Equal(new[] { types[2], types[3] }, fired);
        }
        finally
        {
            for (int i = 0; i < types.Length; i++)
                CEventManager.Instance.UnRegisterEvent(types[i], handlers[i]);
        }
    }
}
