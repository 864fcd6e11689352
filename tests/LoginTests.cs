/*
 * Drives the login screen end to end against a local GameServer, using a private copy of the
 * shipped config as the CDN. The constructor copies every config file into a fresh temporary
 * folder, replacing each tab-delimited 9000 with the server's port. It then points CdnUrl at that
 * folder, closes any connection and clears the saved login state. Dispose puts the settings back,
 * stops the server and deletes the folder. Tests reach widgets by path under Root, choose servers
 * by reading the UI dump, and count login requests in the server's log text.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Shark;
using UnityEngine;
using Xunit;
using static GameSession;

public class LoginTests : IDisposable
{
    const string Root = "BaseUIRoot/LoginUI/";
    /// <summary>
    /// The server writes its log here; LoginsReceived and the "connected" check read it.
    /// </summary>
    readonly StringWriter m_Output = new StringWriter();
    readonly GameServer.Server m_Server;
    /// <summary>
    /// The "N" format gives 32 hex digits with no dashes, so every test instance gets its own
    /// folder.
    /// </summary>
    readonly string m_Cdn = Path.Combine(Path.GetTempPath(), "cdn-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Read before the constructor changes CdnUrl, so Dispose can restore it.
    /// </summary>
    readonly string m_OldCdn = EnvUtils.GetSetting("CdnUrl");

    public LoginTests()
    {
        // The port the server actually uses is read back from m_Server.Port when the configs are
        // rewritten.
        m_Server = new GameServer.Server(0, m_Output);
        var shipped = Path.Combine(AppContext.BaseDirectory, "Resources", "Config");
        foreach (var file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            var to = Path.Combine(m_Cdn, Path.GetRelativePath(shipped, file));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            // Only a 9000 that stands as a whole tab-delimited field is replaced; for example,
            // "a\t9000\tb" becomes "a\t<port>\tb".
            File.WriteAllText(to, File.ReadAllText(file).Replace("\t9000\t", "\t" + m_Server.Port + "\t"));
        }
        EnvUtils.Settings["CdnUrl"] = m_Cdn;
        NetworkSystem.Instance.Close();
        ForgetLogins();
        // Together with the closed connection and cleared preferences, this makes every test start
        // from a logged-out client.
        ChanConnector.s_IsLogined = false;
    }

    // the device as new: no account, server or agreement kept
    static void ForgetLogins()
    {
        PlayerPreferenceData.LastAccount = "";
        PlayerPreferenceData.HaveLogin = false;
        PlayerPreferenceData.LastServer = 0;
        PlayerPreferenceData.IsAgreeGameAgreement = false;
        PlayerPreferenceData.IsSdkAlreadyBind = false;
    }

    public void Dispose()
    {
        EnvUtils.Settings["CdnUrl"] = m_OldCdn;
        // Both flags are set to "true" whatever their earlier values were, which undoes the
        // SDK-path tests that set them to "false".
        EnvUtils.Settings["IsUnity_Editor"] = "true";
        EnvUtils.Settings["IsCustomAccout"] = "true";
        NetworkSystem.Instance.Close();
        // The client connection is closed before the server quits, and the folder is deleted last,
        // after nothing reads from it.
        m_Server.Execute("quit");
        Directory.Delete(m_Cdn, true);
    }

    static void OpenLogin()
    {
        StartTests.Boot();
        StartTests.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoginUI) != null);
        // Two more frames run after LoginUI first exists, before any test reads its labels.
        StartTests.RunFrames(2);
    }

    // clicks the server list's item with that name, under the open tab
    static void ChooseServer(string tab, string name)
    {
        Click(Root + "Login/SelectedServer");
        // Dump lines end with the label text, such as ".../TabGrid/TuiJian/Label \"推荐\"". The line
        // is cut at the first space-quote to get the path, and "/Label" is dropped so that the tab
        // itself is clicked, giving ".../TabGrid/TuiJian".
        Click(UIDriver.Dump().Split('\n').First(l => l.Contains("/TabGrid/") && l.EndsWith("Label \"" + tab + "\"")).Split(" \"")[0].Replace("/Label", ""));
        // The same parsing applies to server items: the line ending "/Name \"<name>\"" is cut to
        // its path, and "/Name" is dropped before the click.
        var item = UIDriver.Dump().Split('\n').First(l => l.Contains("Grid/ServerItem") && l.EndsWith("/Name \"" + name + "\""));
        Click(item.Split(" \"")[0].Replace("/Name", ""));
    }

    int LoginsReceived()
    {
        // Counts the receive lines, which lets a test wait for exactly one login and later confirm
        // that no second one followed.
        return Regex.Matches(m_Output.ToString(), "recv Msg_CS_Ask_Login").Count;
    }

    [Fact]
    public void OpensWithVersionsRecommendedServerAndAccount()
    {
        OpenLogin();
        Assert.Equal("Engine " + Application.unityVersion, Text(Root + "EngineVersion"));
        Assert.StartsWith("Version 0_V", Text(Root + "ProductVersion"));
        // On a device with no saved server, the recommended server is expected.
        Assert.Equal("11服 云梦", Text(Root + "Login/SelectedServer/Name"));
        Assert.Equal(PlayerPreferenceData.LastAccount, Text(Root + "Login/Account/Input/Label"));
        // The constructor cleared LastAccount, so opening the screen must have stored a new
        // account that the label shows.
        Assert.NotEmpty(PlayerPreferenceData.LastAccount);
    }

    [Fact]
    public void ServerListShowsTabsAndChoosingAServerClosesIt()
    {
        OpenLogin();
        Click(Root + "Login/SelectedServer");
        var dump = UIDriver.Dump();
        Assert.Contains("TabGrid/TuiJian/Label \"推荐\"", dump);
        Assert.Contains("Label \"1~10区\"", dump);
        Assert.Contains("Label \"11~20区\"", dump);
        Assert.Contains("TuiJianGrid/ServerItem(Clone)/Name \"11服 云梦\"", dump);

        ChooseServer("1~10区", "3服 云梦");
        Assert.Equal("3服 云梦", Text(Root + "Login/SelectedServer/Name"));
        // Choosing a server is expected to hide the server list mount.
        Assert.False(UIDriver.Find(Root + "ServerMount").activeSelf);
    }

    [Fact]
    public void EnterConnectsAndSendsOneLoginThenThrottles()
    {
        OpenLogin();
        var account = Text(Root + "Login/Account/Input/Label");
        Click(Root + "Login/Enter");
        // The second Enter comes at once and gets the throttle tip. Only one login must reach the
        // server, and after 30 more frames the count must still be one.
        Click(Root + "Login/Enter");
        Assert.Equal("操作过于频繁，请稍后再试", Tip);
        StartTests.RunUntil(() => LoginsReceived() == 1);
        Assert.Contains("\"strAccount\":\"" + account + "\"", m_Output.ToString());
        Assert.Equal(11, PlayerPreferenceData.LastServer);
        StartTests.RunFrames(30);
        Assert.Equal(1, LoginsReceived());
    }

    [Fact]
    public void RefusedAgreementOrUnopenedServerDoNotConnect()
    {
        OpenLogin();
        // A single click on Agree leaves the agreement unaccepted, as the tip shows; the second
        // click accepts it before the server check.
        Click(Root + "Login/Agreement/Agree");
        Click(Root + "Login/Enter");
        Assert.Equal("请先阅读并同意用户协议和隐私政策", Tip);

        Click(Root + "Login/Agreement/Agree");
        ChooseServer("11~20区", "12服 云梦");
        Click(Root + "Login/Enter");
        // Server 12 is refused with a maintenance message box, and ten more frames must pass
        // without any connection on either side.
        Assert.Equal("服务器维护中，请稍后再试。", Text("MessageUIRoot/MessageBox/Content").Trim());
        StartTests.RunFrames(10);
        Assert.False(NetWorkHelper.Instance.IsConnected);
        Assert.DoesNotContain("connected", m_Output.ToString());
    }

    [Fact]
    public void CreateRoleMakesANewAccountAndConnects()
    {
        OpenLogin();
        var before = Text(Root + "Login/Account/Input/Label");
        // CreateRole replaces the shown account and logs in with the new one without another
        // Enter.
        Click(Root + "Login/CreateRole");
        var account = Text(Root + "Login/Account/Input/Label");
        Assert.NotEqual(before, account);
        StartTests.RunUntil(() => LoginsReceived() == 1);
        Assert.Contains("\"strAccount\":\"" + account + "\"", m_Output.ToString());
    }

    [Fact]
    public void SdkSignInFillsTheAccountAndEnters()
    {
        // These settings switch the screen to the SDK sign-in path. The test expects the account
        // to be the SDK user id, with "token-" and "session-" forms of that id as token and
        // session.
        EnvUtils.Settings["IsUnity_Editor"] = "false";
        EnvUtils.Settings["IsCustomAccout"] = "false";
        ChanConnector.SdkUserId = "sdk-7";
        OpenLogin();
        StartTests.RunUntil(() => ChanConnector.s_IsLogined);
        Assert.Equal("sdk-7", PlayerPreferenceData.LastAccount);
        Assert.Equal("token-sdk-7", GameManager.gameManager.LoginInfo.AccData.m_strToken);

        Click(Root + "Login/Enter");
        StartTests.RunUntil(() => LoginsReceived() == 1);
        Assert.Contains("\"strAccount\":\"sdk-7\"", m_Output.ToString());
        Assert.Contains("\"sessionId\":\"session-sdk-7\"", m_Output.ToString());

        // These engine-layer events arrive as the SDK's reports. Unlock info fills m_CpdPi and
        // m_IsVisitor, and a sign-in failure clears s_IsLogined.
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.GET_IF_UNLOCK_INFO_RESULT, "{\"cpd_pi\":\"pi-1\",\"isVisitor\":\"VISITOR\"}");
        Assert.Equal("pi-1", GameManager.gameManager.LoginInfo.AccData.m_CpdPi);
        Assert.Equal((int)LoginData.AccountData.IsVisitor.VISITOR, GameManager.gameManager.LoginInfo.AccData.m_IsVisitor);
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.GET_SDKLOGIN_FAIL, "{\"errorInfo\":\"cancelled\"}");
        Assert.False(ChanConnector.s_IsLogined);
    }

    [Fact]
    public void ServerChoiceRules()
    {
        // an account that logged in before returns to its last server
        PlayerPreferenceData.LastAccount = "old";
        PlayerPreferenceData.HaveLogin = true;
        PlayerPreferenceData.LastServer = 3;
        OpenLogin();
        Assert.Equal("3服 云梦", Text(Root + "Login/SelectedServer/Name"));

        // no account yet (SDK sign-in): a pick weighted by Tab_fwqlist.Weight, here all on server 5
        ForgetLogins();
        EnvUtils.Settings["IsUnity_Editor"] = "false";
        EnvUtils.Settings["IsCustomAccout"] = "false";
        var list = Path.Combine(m_Cdn, "fwqlist.txt");
        File.WriteAllLines(list, File.ReadAllLines(list).Select((l, i) => i == 0 ? l : Regex.Replace(l, "\t\\d+\t(\\d+)$", i == 5 ? "\t10\t$1" : "\t0\t$1")));
        OpenLogin();
        Assert.Equal("5服 云梦", Text(Root + "Login/SelectedServer/Name"));
    }

    [Fact]
    public void AgeTipOpensAndHiddenReloadReadsTheDevList()
    {
        OpenLogin();
        Click(Root + "Login/AgeBtn");
        Assert.Contains("AgeTip", UIDriver.Dump());
        var dev = Path.Combine(m_Cdn, "Formal", "dev", "fwqlist.txt");
        var devList = File.ReadAllText(dev);
        // With the dev list missing, ten Reload clicks must leave the normal list and its
        // recommended server in place.
        File.Delete(dev);
        for (int i = 0; i < 10; i++)
            Click(Root + "Login/Reload");
        Assert.Equal("11服 云梦", Text(Root + "Login/SelectedServer/Name"));

        File.WriteAllText(dev, devList);
        // With the file back, the next click loads it, so ListData holds its single row and that
        // row's name is shown.
        Click(Root + "Login/Reload");
        StartTests.RunUntil(() => DataInstance<Tab_fwqlist>.Instance.ListData.Count == 1);
        Assert.Equal("内网测试服", Text(Root + "Login/SelectedServer/Name"));
    }
}
