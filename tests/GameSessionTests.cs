using System;
using System.IO;
using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// the game started and connected to the server stand-in, the login screen sending no login, the log captured;
// screens are opened with ShowUI, as the host's `show ID` does
public abstract class GameSessionTests : IDisposable
{
    protected readonly StringWriter m_Output = new StringWriter();
    protected readonly StringWriter m_Log = new StringWriter();
    protected readonly GameServer.Server m_Server;
    readonly TextWriter m_OldOut = Console.Out;

    protected GameSessionTests()
    {
        m_Server = StartTests.BootAndConnect(m_Output);
        NetworkSystem.Instance.IsSendLogin = true;
        Console.SetOut(m_Log);
    }

    public void Dispose()
    {
        Console.SetOut(m_OldOut);
        m_Server.Execute("quit");
    }

    protected static void Show(int id)
    {
        UIManager.ShowUI(id);
        StartTests.RunFrames(2);
    }

    protected static void Click(string path)
    {
        Assert.Null(UIDriver.Click(path));
        StartTests.RunFrames(2);
    }

    protected static string Text(string path)
    {
        return UIDriver.Find(path).GetComponent<UILabel>().text;
    }

    protected static bool Shown(string path)
    {
        var go = UIDriver.Find(path);
        return go != null && go.activeInHierarchy;
    }

    // the server stand-in sends the message; frames run until done() holds
    protected void Send(string line, Func<bool> done)
    {
        m_Server.Execute("send " + line);
        StartTests.RunUntil(done, 5);
    }

    // the server's time in seconds, that many seconds from now
    protected static long ServerSeconds(int seconds)
    {
        return new DateTimeOffset(ServerTimeHelper.GetCurDateTime()).ToUnixTimeSeconds() + seconds;
    }

    // the last message of that name the server stand-in received, as JSON
    protected string Recv(string name)
    {
        m_Server.Execute("wait " + name);
        return m_Output.ToString().Split('\n').Last(l => l.StartsWith("recv " + name + " ")).Substring(name.Length + 6).TrimEnd();
    }
}
