using System;
using System.IO;
using Shark;

// the game started once for a test class and connected to a server stand-in
public class GameSession : IDisposable
{
    public readonly StringWriter Output = new StringWriter();
    public readonly GameServer.Server Server;

    public GameSession()
    {
        Server = StartTests.BootAndConnect(Output);
    }

    // the server sends the message; frames run until done()
    public void Send(string message, Func<bool> done)
    {
        Server.Execute("send " + message);
        StartTests.RunUntil(done);
    }

    // the message the client sent, as the server printed it
    public void Received(string message)
    {
        Server.Execute("wait " + message.Split(' ')[0]);
        Xunit.Assert.Contains("recv " + message, Output.ToString());
    }

    // the player's money of a type, as the server's GC_UPDATE_MONEY sets it
    public static void SetMoney(MONEYTYPE type, long value)
    {
        GameManager.gameManager.PlayerDataPool.Money.SetMoneyByType((int)type, value);
    }

    public void Dispose()
    {
        Server.Execute("quit");
    }
}
