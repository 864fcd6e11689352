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

    // the player's money of a type, as a server's sync would set it
    public static void SetMoney(MONEYTYPE type, long value)
    {
        var money = (System.Collections.Generic.Dictionary<int, long>)typeof(MoneyData).GetField("m_Money", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GameManager.gameManager.PlayerDataPool.Money);
        money[(int)type] = value;
    }

    public void Dispose()
    {
        Server.Execute("quit");
    }
}
