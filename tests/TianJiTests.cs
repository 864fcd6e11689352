using System;
using System.Collections.Generic;
using Shark;
using Xunit;

public class TianJiTests : IClassFixture<GameSession>
{
    readonly GameSession m_Session;

    public TianJiTests(GameSession session)
    {
        m_Session = session;
    }

    [Fact]
    public void TianJiBaoGeRetStoresTheBoxAndFiresTheEventOfItsType()
    {
        var fired = new List<string>();
        Action onConfirm = () => fired.Add("Confirm");
        Action<int, bool> onOpenCell = (index, win) => fired.Add("OpenCell " + index + " " + win);
        Action<List<int>> onNotice = list => fired.Add("Notice");
        CEventManager.Instance.RegisterEvent(EEventType.Event_TianJiBaoHe_Confirm, onConfirm);
        CEventManager.Instance.RegisterEvent(EEventType.Event_TianJiBaoHe_OpenCell, onOpenCell);
        CEventManager.Instance.RegisterEvent(EEventType.Event_StarCraftOccupyNoticeUpdate, onNotice);
        try
        {
            m_Session.Send("GC_TianJiBaoGe_Ret {\"Result\":0,\"Type\":5,\"TianJiBaoGeData\":{},\"Param\":2,\"WinPrize\":true}", () => fired.Count == 1);
            var data = GameManager.gameManager.PlayerDataPool.TianJiBaoGeData;
            Assert.NotNull(data);
            m_Session.Send("GC_TianJiBaoGe_Ret {\"Result\":0,\"Type\":3,\"TianJiBaoGeData\":{}}", () => fired.Count == 2);
            Assert.NotSame(data, GameManager.gameManager.PlayerDataPool.TianJiBaoGeData);
            data = GameManager.gameManager.PlayerDataPool.TianJiBaoGeData;

            m_Session.Server.Execute("send GC_TianJiBaoGe_Ret {\"Result\":1,\"Type\":3,\"TianJiBaoGeData\":{}}");
            m_Session.Send("GC_StarCraftOccupyNotice_Ret {}", () => fired.Contains("Notice"));
            Assert.Equal(new[] { "OpenCell 2 True", "Confirm", "Notice" }, fired);
            Assert.Same(data, GameManager.gameManager.PlayerDataPool.TianJiBaoGeData);
        }
        finally
        {
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_TianJiBaoHe_Confirm, onConfirm);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_TianJiBaoHe_OpenCell, onOpenCell);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_StarCraftOccupyNoticeUpdate, onNotice);
        }
    }
}
