using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Shark;
using Xunit;

// the game started and connected to a server stand-in, the login screen sending no login, Unity's log captured;
// a test class derives from it: a new game a test
public class GameSession : IDisposable
{
    /// <summary>
    /// The server's console lines. Recv reads the "recv Name {json}" lines from here.
    /// </summary>
    public readonly StringWriter Output = new StringWriter();
    /// <summary>
    /// The game's Console output. It is redirected only after boot, so boot output is not in it.
    /// </summary>
    public readonly StringWriter Log = new StringWriter();
    public readonly GameServer.Server Server;
    public readonly List<string> Fired = new List<string>();
    /// <summary>
    /// Undo actions for Listen, run in Dispose.
    /// </summary>
    readonly List<Action> m_Unregister = new List<Action>();
    readonly TextWriter m_OldOut = Console.Out;
    /// <summary>
    /// The last create time sent as a mark. Each Send without done raises it, so an earlier mark
    /// never satisfies a later wait.
    /// </summary>
    int m_Mark;

    public GameSession()
    {
        Server = StartTests.BootAndConnect(Output);
        NetworkSystem.Instance.IsSendLogin = true;
        Console.SetOut(Log);
    }

    public virtual void Dispose()
    {
        // The Console is restored before the listeners are removed and the server is told to quit.
        Console.SetOut(m_OldOut);
        m_Unregister.ForEach(undo => undo());
        Server.Execute("quit");
    }

    // the server stand-in sends the message ("Name {json}"); frames run until done() holds, or without done until a
    // create time sent after it as a mark is handled
    public void Send(string message, Func<bool> done = null)
    {
        Server.Execute("send " + message);
        if (done == null)
        {
            // Relies on messages being handled in the order sent. Once the create time equals the
            // mark, the message before it has been handled. The third such Send sends "3" and
            // waits for 3.
            Server.Execute("send GC_SyncPlayerCreateTime {\"PlayerCreateTime\":\"" + ++m_Mark + "\"}");
            done = () => GameManager.gameManager.PlayerDataPool.PlayerCreateTime == m_Mark;
        }
        StartTests.RunUntil(done);
    }

    // the last message of that name the server stand-in received, as JSON
    public string Recv(string name)
    {
        Server.Execute("wait " + name);
        // Waits for the message and takes the last matching line. The offset skips "recv ", the
        // name and the space after it, so for "CG_X" it skips 10 characters.
        return Output.ToString().Split('\n').Last(l => l.StartsWith("recv " + name + " ")).Substring(name.Length + 6).TrimEnd();
    }

    // the player's money of a type, as the server's GC_UPDATE_MONEY sets it
    public void SetMoney(MONEYTYPE type, long value)
    {
        Send("GC_UPDATE_MONEY {\"MoneyTypeList\":[" + (int)type + "],\"ValueList\":[" + value + "]}");
    }

    // each firing of the events is recorded in Fired as Name or Name(arg,...), whatever their arguments
    public void Listen(params EEventType[] types)
    {
        foreach (var type in types)
        {
            // "Event_LoadingEnd" is recorded as "LoadingEnd".
            var name = type.ToString().Substring("Event_".Length);
            // There is one handler for each arity from 0 to 3, so a firing is recorded whichever
            // argument count it is fired with.
            Action a0 = () => Fired.Add(name);
            Action<object> a1 = x => Fired.Add(name + "(" + Format(x) + ")");
            Action<object, object> a2 = (x, y) => Fired.Add(name + "(" + Format(x) + "," + Format(y) + ")");
            Action<object, object, object> a3 = (x, y, z) => Fired.Add(name + "(" + Format(x) + "," + Format(y) + "," + Format(z) + ")");
            CEventManager.Instance.RegisterEvent(type, a0);
            CEventManager.Instance.RegisterEvent(type, a1);
            CEventManager.Instance.RegisterEvent(type, a2);
            CEventManager.Instance.RegisterEvent(type, a3);
            m_Unregister.Add(() =>
            {
                CEventManager.Instance.UnRegisterEvent(type, a0);
                CEventManager.Instance.UnRegisterEvent(type, a1);
                CEventManager.Instance.UnRegisterEvent(type, a2);
                CEventManager.Instance.UnRegisterEvent(type, a3);
            });
        }
    }

    static string Format(object x)
    {
        // An item is written as "IdxCount", e.g. "4001x3". A list is written as "[a b]" with its
        // elements formatted the same way. A string is not treated as a list. Null gives "".
        var item = x as Games.Item.CItem;
        if (item != null)
        {
            return item.ItemId + "x" + item.ItemCount;
        }
        var list = x as IEnumerable;
        return list != null && !(x is string) ? "[" + string.Join(" ", list.Cast<object>().Select(Format)) + "]" : x + "";
    }

    public static PlayerData Data
    {
        get { return GameManager.gameManager.PlayerDataPool; }
    }

    // opens the screen as the host's `show ID` does
    public static void Show(int id)
    {
        UIManager.ShowUI(id);
        // Two frames let the screen build before a test reads it.
        StartTests.RunFrames(2);
    }

    // clicks as the host's `click PATH` does and runs two frames; returns what was logged meanwhile
    public static string Click(string path)
    {
        return StartTests.WithLog(() =>
        {
            // A null result from UIDriver.Click means the click was made.
            Assert.Null(UIDriver.Click(path));
            StartTests.RunFrames(2);
        });
    }

    public static string Text(string path)
    {
        return UIDriver.Find(path).GetComponent<UILabel>().text;
    }

    public static bool Shown(string path)
    {
        var go = UIDriver.Find(path);
        // A path that is not found counts as not shown rather than throwing.
        return go != null && go.activeInHierarchy;
    }

    public static string Tip
    {
        get { return Text("TipUIRoot/Tip"); }
    }

    // the server's time in seconds, that many seconds from now
    public static long ServerSeconds(double seconds)
    {
        // Fractional seconds are cut toward zero by the long cast.
        return new DateTimeOffset(ServerTimeHelper.GetCurDateTime()).ToUnixTimeSeconds() + (long)seconds;
    }
}
