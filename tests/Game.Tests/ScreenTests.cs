/*
 * Checks the shared NL2D screens, namely exit, bottom menu, settings and top bar, by building
 * their objects by path and driving them with clicks, direct calls and frames. Manager lays out
 * the data root with the network, pack, sound, guide and player info parts. Screen adds a screen
 * component, stores it in the manager field that matches its type name, and creates widget objects
 * chosen by name suffix. Player data comes from the server's seed through Record, so the top bar
 * is fed the same JSON the client parses. Each test runs one Host.Frame after laying out its
 * screens and before using them.
 */
using System;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The common screens (Exit, Down, Set, Top) on the screen framework. The static helpers lay the scene that any
/// NL2D screen stands on, for the other screen tests too.
/// </summary>
public class ScreenTests : Scene
{
    /// <summary>
    /// Lays "Data Logic Root" with NL2DBaseUIManager and the shared parts: PackNet on "data", AudioManager on
    /// "base", the Guide on the root and PlayerDataInfo on "Info" with the level tables; signed in as alice.
    /// </summary>
    public static NL2DBaseUIManager Manager(string gameUrl)
    {
        // core holds the login statically; the CD key test changes core.Password between attempts.
        core.ServerURL = gameUrl;
        core.Username = "alice";
        core.Password = "secret";
        // The manager, the Guide and every screen laid out by Screen share the 'Data Logic Root'
        // object.
        var mgr = Make<NL2DBaseUIManager>("Data Logic Root");
        mgr.PlayerNet = Make<PackNet>("data");
        mgr.PlayerPackData = Make<PackData>("data");
        mgr.Sound = Make<AudioManager>("base");
        mgr.GuideUI = Make<Guide>("Data Logic Root");
        var info = Make<PlayerDataInfo>("Info");
        // Experience thresholds indexed by level; GetPlayerLVMaxExp(6) is expected to return 450,
        // the entry at index 6.
        info.LevelUpExpArr = new[] { 0, 10, 30, 60, 100, 250, 450 };
        // Action cap per level, e.g. 120 at level 5, as the top bar shows.
        info.LevelUpActionArr = new[] { 0, 100, 105, 110, 115, 120, 125 };
        return mgr;
    }

    /// <summary>
    /// Puts screen T on "Data Logic Root", in the manager's field named after it (NL2DTopUI in TopUI), and lays
    /// its top object with the objects at the paths under it, each with the widget that its name ends in.
    /// </summary>
    public static T Screen<T>(NL2DBaseUIManager mgr, string root, params string[] paths) where T : NL2DBaseUI
    {
        var ui = (T)Make("Data Logic Root", typeof(T)).GetComponent(typeof(T));
        // Substring(4) drops the first four letters of the type name, e.g. NL2DTopUI becomes
        // TopUI; if no field has that name, GetField returns null and ?. skips the assignment.
        typeof(NL2DBaseUIManager).GetField(typeof(T).Name.Substring(4))?.SetValue(mgr, ui);
        Make(root);
        // Each widget path gets its components from the last part of its name.
        foreach (string path in paths) Make(root + "/" + path, Widgets(path.Split('/').Last()));
        return ui;
    }

    /// <summary>
    /// Rules are tried in order; ' Btn' matches anywhere in the name, the others only at the end,
    /// so a name such as 'Background' gets no widget.
    /// </summary>
    static Type[] Widgets(string name) =>
        name.EndsWith(" Label") ? new[] { typeof(UILabel) }
        : name.EndsWith(" Slider") ? new[] { typeof(UISlider) }
        : name.EndsWith(" Tex") ? new[] { typeof(UITexture), typeof(UIButton) }
        : name.Contains(" Btn") ? new[] { typeof(UIButton), typeof(UIToggle) }
        : new Type[0];

    /// <summary>A player's record from the seed, as the client reads it.</summary>
    protected Array Record(string user) =>
        ResManager.ProcessJsonToArray(JsonMapper.ToObject(Server.Player(user)["record"].ToJsonString()));

    [Fact]
    public void ExitQuitsOnOkeyAndHidesOnCancel()
    {
        var exit = Screen<NL2DExitUI>(Manager(Server.GameUrl), "Exit UI", "Exit UI Panel/Okey Btn", "Exit UI Panel/Cancel Btn");
        Host.Frame();
        // After the first frame the exit screen starts hidden.
        Assert.False(exit.UIObject.activeSelf);
        exit.ShowUI(true);
        Click(exit.CancelButton.ButtonObject);
        Assert.False(exit.UIObject.activeSelf);
        // Cancel hides the screen without quitting; Okey prints and then quits.
        Assert.False(Host.Quit);

        exit.ShowUI(true);
        Click(exit.OkeyButton.ButtonObject);
        Assert.Contains("exit", Printed);
        Assert.True(Host.Quit);
    }

    [Fact]
    public void DownSwitchesPagesAndOpensEachScreenWithTheTopBar()
    {
        var mgr = Manager(Server.GameUrl);
        string c = "Down Panel/Page 1 Content/Content/", m = "Down Panel/Page 2 Content/Content/";
        var down = Screen<NL2DDownUI>(mgr, "Down UI", c + "Book Btn", c + "Card Btn", c + "Main Page Btn", c + "World Btn",
            c + "Tower Btn", c + "Mall Btn", "Down Panel/Page 1 Content/Control/More Btn", m + "Friend Btn", m + "System Btn",
            "Down Panel/Page 2 Content/Control/Back Btn");
        down.Page1Object = GameObject.Find("Down UI/Down Panel/Page 1 Content");
        down.Page2Object = GameObject.Find("Down UI/Down Panel/Page 2 Content");
        var top = Screen<NL2DTopUI>(mgr, "Top UI", "Top Panel/Control/Back Btn");
        NL2DBaseUI[] screens = { Screen<NL2DCardBookUI>(mgr, "Card Book UI"), Screen<NL2DMainPageUI>(mgr, "Main Page UI"), Screen<NL2DWorldGlobalUI>(mgr, "World Global UI"),
            Screen<NL2DFriendListUI>(mgr, "Friend List UI"), Screen<NL2DTDMainUI>(mgr, "TD Main UI"),
            Screen<NL2DShopUI>(mgr, "Shop UI"), Screen<NL2DArenaUI>(mgr, "Arena UI") };
        Host.Frame();

        // The menu opens on page 1; showing it again keeps whichever page is current.
        mgr.ShowUI("DownUI", true);
        Assert.True(down.Page1Object.activeSelf);
        Assert.False(down.Page2Object.activeSelf);
        Click(down.MoreButton.ButtonObject);
        Assert.False(down.Page1Object.activeSelf);
        Assert.True(down.Page2Object.activeSelf);
        mgr.ShowUI("DownUI", true);
        Assert.True(down.Page2Object.activeSelf);
        Click(down.BackButton.ButtonObject);
        Assert.True(down.Page1Object.activeSelf);
        Assert.False(down.Page2Object.activeSelf);

        // The buttons are in the same order as the screens, so button i must open only screen i;
        // only the card book button leaves the menu shown.
        NL2DButtonUI[] buttons = { down.BookButton, down.MainPageButton, down.WorldButton, down.FriendButton, down.TowerButton, down.MallButton };
        for (int i = 0; i < buttons.Length; i++)
        {
            Click(buttons[i].ButtonObject);
            for (int j = 0; j < screens.Length; j++) Assert.Equal(i == j, screens[j].UIObject.activeSelf);
            Assert.True(top.UIObject.activeSelf);
            Assert.Equal(buttons[i] == down.BookButton, down.UIObject.activeSelf);
        }

        mgr.ShowUI("DownUI", true);
        // While a request is pending the system button does nothing; once the request is over it
        // opens screens[6], the arena screen.
        mgr.PlayerNet.OnRequest = true;
        Click(down.SystemButton.ButtonObject);
        Assert.False(screens[6].UIObject.activeSelf);
        Assert.True(down.UIObject.activeSelf);
        mgr.PlayerNet.OnRequest = false;
        Click(down.SystemButton.ButtonObject);
        Assert.True(screens[6].UIObject.activeSelf);
        Assert.False(down.UIObject.activeSelf);
    }

    NL2DSetUI LaySet(NL2DBaseUIManager mgr)
    {
        string c = "Set UI Panel/Content/";
        Screen<NL2DInfoUI>(mgr, "Info UI", "Info Panel/Info Label");
        return Screen<NL2DSetUI>(mgr, "Set UI", c + "Music Slider", c + "Effect Slider", c + "Voice Slider", c + "Film Btn",
            c + "Do Btn", "Set UI Panel/Control/Close Btn", "Set UI Panel/Input Back Tex/Input Key Label", "Set UI Panel/Input Back Tex/Okey Btn");
    }

    [Fact]
    public void SetSlidersAndFilmAreAppliedSavedAndShownAgain()
    {
        var mgr = Manager(Server.GameUrl);
        mgr.LogonLevelName = "load";
        var set = LaySet(mgr);
        Host.Frame();
        set.ShowSet();
        Assert.True(set.UIObject.activeSelf);
        Assert.Equal(1f, set.MusicSlider.value);

        set.MusicSlider.value = 0.25f;
        Click(set.MusicSlider.gameObject);
        set.EffectSlider.value = 0.5f;
        // The effect slider is applied through its drag listener rather than a click.
        UIEventListener.Get(set.EffectSlider.gameObject).onDrag(set.EffectSlider.gameObject, new Vector2(0, 5));
        set.VoiceSlider.value = 0f;
        Click(set.VoiceSlider.gameObject);
        set.FilmButton.Toggle.value = true;
        Click(set.FilmButton.ButtonObject);
        // The stored steps are not the raw slider values: the test expects these guide settings
        // and volumes after the two clicks, the drag and the film click.
        Assert.Equal((7, 5, 10, 1), (mgr.GuideUI.SetMusicVolume, mgr.GuideUI.SetEffectVolume, mgr.GuideUI.SetVoiceVolume, mgr.GuideUI.SetAlwaysShowFilm));
        Assert.Equal(0.3f, mgr.Sound.MusicVolume, 4);
        Assert.Equal(0f, mgr.Sound.VoiceVolume, 4);

        set.FilmButton.Toggle.value = false;
        // SetData refills the widgets from the stored settings: the film toggle turns back on, and
        // music shows 0.3 rather than the 0.25 that was set.
        set.SetData();
        Assert.Equal(0.3f, set.MusicSlider.value, 4);
        Assert.Equal(0.5f, set.EffectSlider.value, 4);
        Assert.True(set.FilmButton.Toggle.value);

        // Reloading prefs and reading them with a new Guide on another object shows that the
        // settings were written out.
        PlayerPrefs.Reload();
        var kept = Make<Guide>("Next Run");
        Host.Frame();
        Assert.Equal((7, 5, 10, 1), (kept.SetMusicVolume, kept.SetEffectVolume, kept.SetVoiceVolume, kept.SetAlwaysShowFilm));

        Click(set.CloseButton.ButtonObject);
        Assert.False(set.UIObject.activeSelf);
        // The relogon button loads the level named in LogonLevelName.
        Click(set.RelogonButton.ButtonObject);
        Assert.Equal("load", Application.loadedLevelName);
    }

    [Fact]
    public void CDKeyIsGivenOnceAndRefusedOtherwise()
    {
        var mgr = Manager(Server.GameUrl);
        var set = LaySet(mgr);
        Host.Frame();
        set.ShowSet();
        // The first try succeeds; repeating the same key and using a wrong password both get the
        // same refusal text.
        foreach (var (pass, key, text) in new[] { ("secret", "GIFT-2026", "成功领取礼包"), ("secret", "GIFT-2026", "兑换码错误或已经被领取"),
            ("bad", "GIFT-2026", "兑换码错误或已经被领取") })
        {
            core.Password = pass;
            // The info screen is hidden before each try, so the wait below ends only on the new
            // reply.
            mgr.InfoUI.ShowUI(false);
            set.InputCDKeyLabel.text = key;
            Click(set.CDKeyButton.ButtonObject);
            RunUntil(() => mgr.InfoUI.UIObject.activeSelf);
            Assert.Equal(text, mgr.InfoUI.InfoLabel.text);
        }
    }

    NL2DTopUI LayTop(NL2DBaseUIManager mgr)
    {
        string c = "Top Panel/Content/";
        Screen<NL2DLevelupUI>(mgr, "Levelup UI", "Levelup Panel/Old LV Label", "Levelup Panel/New LV Label");
        Screen<NL2DVIPUI>(mgr, "VIP UI");
        return Screen<NL2DTopUI>(mgr, "Top UI", "Top Panel/Background", "Top Panel/Control/Back Btn", c + "Action Label", c + "Action Slider",
            c + "Exp Label", c + "Exp Slider", c + "Gold Label", c + "Head Tex", c + "LV Label", c + "Money Label", c + "Name Label", c + "Vip Label");
    }

    [Fact]
    public void TopShowsThePlayerRefreshesFadesAndMovesItsBackButton()
    {
        var mgr = Manager(Server.GameUrl);
        mgr.EffectObjectArr = new[] { new GameObject("Refresh Effect") };
        var top = LayTop(mgr);
        Assert.False(top.SetBackPosition(false, new Vector3(1, 2, 0)));
        Host.Frame();

        var record = Record("alice");
        // Index 5 is experience: 160 at level 5 shows 60 of 150, computed from the table entries
        // 100 and 250 (160-100 and 250-100).
        record[5] = 160;
        top.SetPlayerData(record);
        Assert.Equal("35 / 120", top.ActionLabel.text);
        Assert.Equal(35f / 120, top.ActionSlider.value, 4);
        Assert.Equal("60 / 150", top.ExpLabel.text);
        Assert.Equal(0.4f, top.ExpSlider.value, 4);
        Assert.Equal(("1200", "500", "5", "Alice", "2"), (top.GoldLabel.text, top.MoneyLabel.text, top.LVLabel.text, top.NameLabel.text, top.VipLabel.text));
        Assert.False(mgr.LevelupUI.UIObject.activeSelf);
        Assert.Equal(450, PlayerNetData.GetPlayerLVMaxExp(6));

        record = Record("alice");
        record[4] = 6;
        // Without a nickname at index 24, the name label shows the user name.
        record[24] = null;
        top.SetPlayerData(record);
        Assert.Equal("alice", top.NameLabel.text);
        // A higher level than the one last shown opens the level-up screen.
        Assert.True(mgr.LevelupUI.UIObject.activeSelf);
        record[4] = 3;
        top.SetPlayerData(record);
        top.SetPlayerData(Record("alice"));
        // After the level drops to 3 and returns to 5, the level-up screen shows 3 as the old
        // level and 5 as the new one.
        Assert.Equal(("3", "5"), (mgr.LevelupUI.OldLVLabel.text, mgr.LevelupUI.NewLVLabel.text));

        // Gold is changed on the server, then refresh is pressed; the refresh effect is cloned
        // under the root at once, and the new gold arrives over later frames.
        Server.Player("alice")["record"][10] = 9999;
        Click(top.FreshDataButton.ButtonObject);
        Assert.NotNull(GameObject.Find("Data Logic Root/Refresh Effect(Clone)"));
        RunUntil(() => top.GoldLabel.text == "9999");
        Assert.Equal("5", top.LVLabel.text);

        top.ShowUI(true);
        // Fading hides the content and the background but leaves the back button visible.
        top.SetFade(true);
        Assert.False(top.ContentObject.activeSelf || top.BackObject.activeSelf);
        Assert.True(top.BackButton.ButtonObject.activeInHierarchy);
        top.SetFade(false);
        Assert.True(top.ContentObject.activeSelf && top.BackObject.activeSelf);

        Vector3 home = top.BackButton.ButtonObject.transform.localPosition;
        // SetBackPosition returned false before the first frame and returns true now; a true first
        // argument restores the stored home position and ignores the vector given.
        Assert.True(top.SetBackPosition(false, new Vector3(1, 2, 0)));
        Assert.Equal(new Vector3(1, 2, 0), top.BackButton.ButtonObject.transform.localPosition);
        Assert.True(top.SetBackPosition(true, new Vector3(5, 5, 5)));
        Assert.Equal(home, top.BackButton.ButtonObject.transform.localPosition);
    }

    [Fact]
    public void TopFlashesOnlyTheValuesThatChanged()
    {
        var mgr = Manager(Server.GameUrl);
        mgr.ChangeEffectObject = new GameObject("Flash");
        var top = LayTop(mgr);
        Host.Frame();
        var record = Record("alice");
        top.SetPlayerData(record);
        Assert.Equal(0, top.GoldLabel.transform.childCount);
        // The first data set already flashes the VIP label but not the gold label.
        Assert.Equal(1, top.VipLabel.transform.childCount);

        record = Record("alice");
        record[10] = 1500;
        top.SetPlayerData(record);
        // Only the changed gold value gets a flash object; money is unchanged and gets none.
        Assert.Equal(1, top.GoldLabel.transform.childCount);
        Assert.Equal(0, top.MoneyLabel.transform.childCount);
        Assert.Equal("1500", top.GoldLabel.text);
    }
}
