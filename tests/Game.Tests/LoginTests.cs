/*
 * Drives the login scene from end to end against the test server. Build wires a load component to
 * its widgets, the resource manager and the name helpers. Each test then sets prefs or a start
 * file, enters credentials, clicks buttons, and runs frames until the scene starts loading the
 * battle level or goes idle. Results are read from the static core fields, the status label, the
 * saved PlayerPrefs and the captured console text. Enter waits in Ready first, so clicks land only
 * after the login buttons are shown.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LoginTests : Scene
{
    /// <summary>
    /// The scene under test; Build stores it here so the helper methods and assertions can read it
    /// afterwards.
    /// </summary>
    load ld;

    /// <summary>Builds the login scene as the scene file would hold it, with the URLs at the stand-in server.</summary>
    load Build(GameLoginMode mode = GameLoginMode.LOGIN_INNER, bool startParam = false)
    {
        // core holds its values statically, so each build clears the previous test's login, server
        // list and level name first.
        core.Username = core.Password = string.Empty;
        core.ServerIDArr = new UnityScript.Lang.Array();
        core.UseMd5Pass = true;
        Application.loadedLevelName = string.Empty;
        // The key comes from the same seed that the start-parameter test signs with.
        SignIn.Key = (string)Server.Seed["signKey"];
        var res = Make<ResManager>("ResMgr");
        res.WWWURL = Server.UpdateUrl;
        res.NewsURL = Server.UpdateUrl + "news.txt";
        res.UseAsset = res.LoadToInit = true;
        res.ResSet = new ResUseSet { b_1 = true, i_1 = true };
        ld = Make<load>("Load");
        ld.Res = res;
        ld.url = Server.GameUrl;
        ld.LoginMode = mode;
        ld.UseStartParam = startParam;
        ld.ForceNickSet = true;
        ld.MusicObj = Make("Music");
        ld.LoadCamera = Make<Camera>("Load/Cam");
        ld.LoadListener = Make<AudioListener>("Load/Cam");
        ld.InputContent = Make("Load/Input");
        ld.InputObject = Make("Load/Input/Box");
        ld.InputNameLabel = Make<UILabel>("Load/Input/Box/Name");
        ld.PassInput = Make<UIInput>("Load/Input/Box/Pass");
        ld.ButtonRootObject = Make("Load/Input/Enter", typeof(UIButton));
        ld.StatLabel = Make<UILabel>("Load/Stat");
        ld.LoadSlider = Make<UISlider>("Load/Slider");
        ld.DownloadUI = Make("Load/Down");
        ld.DownButtonObject = Make("Load/Down/Down", typeof(UIButton));
        ld.CancelButtonObject = Make("Load/Down/Cancel", typeof(UIButton));
        ld.ForeContent = Make("Load/Show");
        ld.ForeShow = Make("Load/Show/Fore");
        ld.MidShow = Make("Load/Show/Mid");
        ld.HeadLabel = Make<UILabel>("Load/Show/Fore/Head");
        ld.HeadTex = Make<UITexture>("Load/Show/Fore/HeadTex");
        ld.HeadInfoLabel = Make<UILabel>("Load/Show/Fore/Info");
        // One back card per tip card; ForeShowBackObject is taken from these same textures, so
        // both arrays index the same card.
        ld.ForeShowBackTex = Enumerable.Range(0, 3).Select(i => Make<UITexture>("Load/Show/Fore/Back" + i)).ToArray();
        ld.ForeShowBackObject = ld.ForeShowBackTex.Select(t => t.gameObject).ToArray();
        ld.ForeShowLeftObject = Make("Load/Show/Fore/Left", typeof(UIButton));
        ld.ForeShowRightObject = Make("Load/Show/Fore/Right", typeof(UIButton));
        ld.ShowBtn = Enumerable.Range(0, 3).Select(i => Make("Load/Size" + i, typeof(UIButton))).ToArray();
        ld.NameWindowObject = Make("Load/NameWin");
        ld.NameSetLabel = Make<UILabel>("Load/NameWin/Name");
        ld.NameButtonObject = Make("Load/NameWin/OK", typeof(UIButton));
        ld.RandButtonObject = Make("Load/NameWin/Rand", typeof(UIButton));
        // Three cards with three tips each, matching the three LoadShowContent entries below; the
        // tip test wraps card ids modulo 3.
        ld.MaxForeShowIDNum = 3;
        ld.MaxForeShowTipNum = 3;
        ld.ShowInfo = new LoadShowInfo
        {
            InfoPic = new Texture[] { new Texture2D(8, 8) },
            LoadShowContentArr = Enumerable.Range(0, 3).Select(i => new LoadShowContent { Name = "card" + i, Content = new[] { "card" + i + " tip a", "card" + i + " tip b" } }).ToArray(),
        };
        ld.NCheck = Make<NameCheck>("Load");
        // Six characters at most, so 'TooLongName' is refused in the nickname test.
        ld.NCheck.MaxLength = 6;
        ld.NRand = Make<NameRandom>("Load");
        // A random name is one first name plus one last name, which gives the two-letter pattern
        // the nickname test checks.
        ld.NRand.FirstNames = new[] { "A", "B", "C", "D", "E", "F" };
        ld.NRand.LastNames = new[] { "x", "y", "z", "w", "v", "u" };
        ld.LoadServerUI = Make<ServerUI>("Load/Servers");
        ld.LoadServerUI.ListURL = Server.ListUrl;
        // The server list is given the loader back, so its choices reach this scene.
        ld.LoadServerUI.Loader = ld;
        return ld;
    }

    /// <summary>Runs the scene until the login buttons show.</summary>
    void Ready() => RunUntil(() => Host.frameCount > 0 && ld.ButtonRootObject.activeInHierarchy);

    void Enter(string name = "", string pass = "")
    {
        Ready();
        ld.InputNameLabel.text = name;
        ld.PassInput.value = pass;
        // Click calls the listener directly, so it has an effect only once the scene has
        // registered its onClick.
        Click(ld.ButtonRootObject);
    }

    void RunUntilLoading() => RunUntil(() => Application.loadedLevelName == "battleOrt");

    /// <summary>
    /// Idle means neither a login nor a request is pending, which is where failed or refused
    /// attempts end.
    /// </summary>
    void RunUntilIdle() => RunUntil(() => !ld.OnLogin && !ld.OnRequest);

    [Fact]
    public void InnerLoginOnTheLastServerLoadsTheGameAndKeepsTheLogin()
    {
        // Prefs saved by an earlier run: server 5 and a stored login, which the inputs must show
        // before anything is typed.
        PlayerPrefs.SetString("ServerIDArr", "5");
        PlayerPrefs.SetString("Username", "carol");
        PlayerPrefs.SetString("Password", "pass3");
        Build();
        Ready();
        Assert.Equal(new[] { "carol", "pass3" }, new[] { ld.InputNameLabel.text, ld.PassInput.value });
        Enter("alice", "secret");
        RunUntilLoading();
        Assert.Equal("已连接  游戏加载中", ld.StatLabel.text);
        // Inner login puts channel 0 on the game URL; the test login uses 101 and the start file
        // 1.
        Assert.Equal(Server.GameUrl + "?channel=0", core.ServerURL);
        Assert.Equal(5, core.ServerID);
        Assert.Equal("alice", core.InnerName);
        // Reload reads the prefs back from disk, so these checks show the login was written out
        // and not only held in memory.
        PlayerPrefs.Reload();
        Assert.Equal("alice", PlayerPrefs.GetString("Username"));
        Assert.Equal("secret", PlayerPrefs.GetString("Password"));
        Assert.Equal("5", PlayerPrefs.GetString("ServerIDArr"));
        // One more frame completes the level switch: the load object is destroyed, while ResMgr,
        // Info, base and Music remain.
        Host.Frame();
        Assert.False(ld);
        Assert.True(GameObject.Find("ResMgr") && GameObject.Find("Info") && GameObject.Find("base") && GameObject.Find("Music"));
    }

    /// <summary>
    /// A wrong name gets the server's code 101 and no 'name error' print; an empty name prints
    /// 'name error', sends nothing, and leaves the status at the asset-load text.
    /// </summary>
    [Theory]
    [InlineData("zed", "网络中断或用户名密码错误:101")]
    [InlineData("", "资源加载 ： ok")]
    public void BadInnerLoginShowsTheCodeOrSendsNothing(string name, string label)
    {
        Build();
        Enter(name, "wrong");
        RunUntilIdle();
        Host.Frame();
        Assert.Equal(label, ld.StatLabel.text);
        // Exactly one of the two outcomes holds: either the code is shown or the name error was
        // printed.
        Assert.Equal(!label.Contains("101"), Printed.Contains("name error"));
        Assert.Equal(string.Empty, Application.loadedLevelName);
    }

    [Fact]
    public void TestLoginSendsNameAndPasswordMd5AsTheCredential()
    {
        Build(GameLoginMode.LOGIN_TEST01);
        // A bad name only prints its error: no login is waited for.
        Enter("", "pass3");
        Host.Frame();
        Assert.False(ld.OnLogin);
        Assert.Equal("资源加载 ： ok", ld.StatLabel.text);
        Enter("carol", "pass3");
        RunUntilLoading();
        // The test login stores a JSON array of the name, an empty field and the MD5 of the
        // password in core.Password, and core.UseMd5Pass is expected to be off.
        Assert.Equal("[\"carol\",\"\",\"" + GameTool.Md5Sum("pass3") + "\"]", core.Password);
        Assert.False(core.UseMd5Pass);
        Assert.Equal(Server.GameUrl + "?channel=101", core.ServerURL);
    }

    [Fact]
    public void StartParameterFileLogsOnAtItsServerAndIsDeleted()
    {
        // The signature is the MD5 of the user, time, adult flag and key joined in that order, the
        // same fields the file's query carries.
        string time = "1700000000", file = Path.Combine(Root, "Game.ini");
        string sign = GameTool.Md5Sum("carol" + time + "0" + (string)Server.Seed["signKey"]);
        File.WriteAllText(file, Server.GameUrl + "?username=carol&time=" + time + "&adult=0&sign=" + sign + "&product_id=9&server_id=12005\n");
        Build(GameLoginMode.LOGIN_9WEE, true);
        RunUntilLoading();
        Assert.False(ld.LoadServerUI.gameObject.activeSelf);
        // The file's server_id is expected to end up as server 5, both in core and on the loader,
        // with the server list left hidden.
        Assert.Equal(5, core.ServerID);
        Assert.Equal(5, ld.serverid);
        Assert.Equal(Server.GameUrl + "?channel=1", core.ServerURL);
        Assert.Equal("carol", core.Username);
        // The start file is expected to be gone once the login has used it.
        Assert.False(File.Exists(file));
    }

    [Theory]
    [InlineData(GameLoginMode.LOGIN_9WEE)]
    [InlineData(GameLoginMode.LOGIN_AYX)]
    [InlineData(GameLoginMode.LOGIN_DOWNJOY)]
    public void PlatformSignInLogsOnTheSignedInUser(GameLoginMode mode)
    {
        // Each platform mode takes its user from SignIn: the name inputs stay hidden and a single
        // click logs on.
        Build(mode);
        SignIn.User = "carol";
        Ready();
        Assert.False(ld.InputObject.activeSelf);
        Click(ld.ButtonRootObject);
        RunUntilLoading();
        Assert.Equal("carol", core.InnerName);
    }

    /// <summary>
    /// A null reply leaves the scene as it was; -1 shows the error code, 0 shows a cancel, and a
    /// wrong-length array or non-JSON text is shown with the raw reply.
    /// </summary>
    [Theory]
    [InlineData(null, "资源加载 ： ok")]
    [InlineData("[-1, 7]", "登陆错误:7")]
    [InlineData("[0, 7]", "登陆取消")]
    [InlineData("[1, 2, 3]", "登陆数据长度错误:[1, 2, 3]")]
    [InlineData("nope", "登陆接口错误:nope")]
    public void PlatformSignInEndsOnCancelOrError(string reply, string label)
    {
        Build(GameLoginMode.LOGIN_9WEE);
        SignIn.Reply = reply;
        Ready();
        Click(ld.ButtonRootObject);
        // The first frame after the click starts the platform login; the next one handles its
        // reply and ends it.
        Host.Frame();
        Assert.True(ld.OnLogin);
        Host.Frame();
        Assert.False(ld.OnLogin || ld.OnRequest);
        Assert.Equal(label, ld.StatLabel.text);
    }

    [Fact]
    public void NewPlayerSetsANicknameThenTheGameLoads()
    {
        Build();
        // PrintInfo makes the scene print its requests, which the final check reads from the
        // console.
        core.PrintInfo = true;
        Enter("bob", "hunter2");
        RunUntil(() => ld.NameWindowObject.activeSelf && !ld.OnRequest);
        Assert.Equal("账号创建", ld.StatLabel.text);
        string first = ld.NameSetLabel.text;
        Assert.Matches("^[A-F][u-z]$", first);
        // Random names can repeat, so the button is pressed for up to 50 frames until a different
        // name appears.
        RunUntil(() => { Click(ld.RandButtonObject); return ld.NameSetLabel.text != first; }, 50);
        // A space, more than six characters and an empty name are each refused, and the status
        // changes at once.
        foreach (string refused in new[] { "Bad Nm", "TooLongName", "" })
        {
            ld.NameSetLabel.text = refused;
            Click(ld.NameButtonObject);
            Assert.Equal("非许可命名", ld.StatLabel.text);
        }
        ld.NameSetLabel.text = "Alice";
        Click(ld.NameButtonObject);
        RunUntilIdle();
        // A name that is already taken returns code 1 and sets NickCheck to 2; a free name later
        // brings NickCheck back to 1.
        Assert.Equal("昵称重复:1", ld.StatLabel.text);
        Assert.Equal(2, ld.NickCheck);
        ld.NameSetLabel.text = "Bobby";
        Click(ld.NameButtonObject);
        RunUntilLoading();
        Assert.Equal(1, ld.NickCheck);
        Assert.False(ld.NameWindowObject.activeSelf);
        // Record index 24 holds the nickname on the server.
        Assert.Equal("Bobby", (string)Server.Player("bob")["record"][24]);
        // Takes the last logon request printed; its query is expected to name server 1 and carry
        // the URL-encoded parameter [1].
        string logon = Printed.Split('\n').Last(l => l.Contains("request : ") && l.Contains("cmd=" + @base.SERVER_METHOD_LOGON + "&"));
        Assert.Contains("&server=1&param=%5B1%5D", logon);
    }

    [Fact]
    public void NewerVersionOffersTheDownloadAndCancelQuits()
    {
        // Version 1003 is newer than the build, so the download window shows in place of the login
        // buttons.
        WriteUpdateFile("version.txt", "[[\"ver\",1003,\"" + Server.Url + "down/\"],[\"b_1\",2]]");
        Build(GameLoginMode.LOGIN_TEST01);
        RunUntil(() => ld.DownloadUI.activeSelf && Host.frameCount > 0);
        Assert.False(ld.ButtonRootObject.activeSelf);
        Click(ld.DownButtonObject);
        // The download link is the base from the version file plus a file name built from the
        // login channel and mode, with the version as query.
        Assert.Contains("OpenURL: " + Server.Url + "down/_c101_t01.apk?ver=1003", Printed);
        Click(ld.CancelButtonObject);
        Assert.True(Host.Quit);
    }

    [Fact]
    public void TipButtonsTurnTheRingAndSizeButtonsSetTheWindow()
    {
        Build();
        Ready();
        int id = ld.ForeShowID;
        Click(ld.ForeShowRightObject);
        // Clicking right moves to the next card, wrapping modulo 3, e.g. from card 2 to card 0.
        Assert.Equal("card" + (id + 1) % 3, ld.HeadLabel.text);
        Assert.StartsWith("card" + (id + 1) % 3 + " tip", ld.HeadInfoLabel.text);
        // Thirty frames let the cards slide into place: the front card ends at x 0 with scale 1,
        // the side cards at ±220 with scale 0.8.
        Host.RunUntil(() => false, 30);
        Assert.Equal(new[] { 220f, -220f, 0f }, ld.ForeShowBackObject.Select(o => o.transform.localPosition.x));
        Assert.Equal(new[] { 0.8f, 0.8f, 1f }, ld.ForeShowBackObject.Select(o => o.transform.localScale.x));
        Click(ld.ForeShowLeftObject);
        Click(ld.ForeShowLeftObject);
        Assert.Equal("card" + (id + 2) % 3, ld.HeadLabel.text);
        Assert.StartsWith("card" + (id + 2) % 3 + " tip", ld.HeadInfoLabel.text);
        Assert.Equal(new[] { 10, 9, 10 }, ld.ForeShowBackTex.Select(t => t.depth));
        Host.RunUntil(() => false, 30);
        Assert.Equal(new[] { 0f, 220f, -220f }, ld.ForeShowBackObject.Select(o => o.transform.localPosition.x));
        // Each size button sets the screen to its own width and height, e.g. the first button to
        // 337 by 600.
        int[][] sizes = { new[] { 337, 600 }, new[] { 480, 854 }, new[] { 575, 1024 } };
        for (int i = 0; i < 3; i++)
        {
            Click(ld.ShowBtn[i]);
            Assert.Equal(sizes[i], new[] { Screen.width, Screen.height });
        }
    }
}
