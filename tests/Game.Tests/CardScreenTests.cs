/*
 * Tests the card screens by building each one from named scene objects, logging alice in against
 * the stub game server and clicking buttons as a player would. Lay fills the static card and
 * quality tables and the texts, then waits until logon has loaded the packs; each test then adds
 * the screens it needs through the Lay helpers and runs one frame before using them. Open closes
 * every card screen before showing one, so each case in a loop starts from a single open screen.
 * Clicks that send requests are followed by RunUntil on the label or screen that the reply
 * changes, and some tests then read alice's record on the server.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenTests;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The card screens (Position, CardQuality, SkillInfo) over alice's cards and skills from the seed: the card
/// and skill tables and the quality numbers are set here, as the scene would.
/// </summary>
public class CardScreenTests : Scene
{
    /// <summary>
    /// One shared texture, so the picture checks can use Assert.Same on the very object given to
    /// card 101.
    /// </summary>
    static readonly Texture2D BladePic = new Texture2D(1, 1);

    /// <summary>
    /// Only card 101 (Blade) gets a picture, so a slot holding another card must show no texture;
    /// the three arrays are the same for every card.
    /// </summary>
    static CardInfoContent Card(int id, string name, int star) => new CardInfoContent
    {
        ID = id, Name = name, Star = star, Pic = id == 101 ? BladePic : null,
        BaseArr = new[] { 100, 50, 40 }, LevelArr = new[] { 10, 5, 4 }, QualityArr = new[] { 5, 3, 2 },
    };

    /// <summary>The manager with the tables, the top bar and the message box, and alice's packs loaded by LOGON.</summary>
    NL2DBaseUIManager Lay()
    {
        // Built fresh in every test, so nothing set on the manager by one test leaks into the
        // next.
        var mgr = Manager(Server.GameUrl);
        mgr.PlayerPackData.CardInfoArr = new[] { Card(101, "Blade", 2), Card(102, "Shield", 1), Card(103, "Bow", 3) };
        mgr.PlayerPackData.SkillInfoArr = new[] { new SkillInfoContent { ID = 201, Name = "Fire" }, new SkillInfoContent { ID = 202, Name = "Ice" } };
        // These quality settings are static, so they outlive the manager; each test sets them
        // again through Lay before any quality screen reads them.
        CardDataInfo.CardQualityLevelNum = 2;
        CardDataInfo.CardQualityExtraLevelNum = 1;
        CardDataInfo.CardQualityExtraLevelCostFactor = 2;
        CardDataInfo.CardQualityHighExtraLevelNum = 0.5f;
        CardDataInfo.CardQualityHighExtraLevelCostFactor = 3;
        CardDataInfo.CardQualityHighExtraMainRequest = 2;
        CardDataInfo.QualityCostArr = new[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130 };
        // The three texts set below are the exact strings that the quality and skill tests later
        // expect in the info box or the quality label.
        InfoText text = InfoText.GetInfo();
        (text.INFOTEXT_CARDQUALITY_NAME_QUALITY, text.INFOTEXT_CARDQUALITY_ERROR, text.INFOTEXT_CARDPROTECT_ERROR) = ("品质 ", "品质提升失败", "保护设置失败");
        Screen<NL2DTopUI>(mgr, "Top UI", "Top Panel/Control/Back Btn", "Top Panel/Content/Gold Label");
        Screen<NL2DInfoUI>(mgr, "Info UI", "Info Panel/Info Label");
        // One frame runs so the top bar and info box are set up before the logon coroutine starts.
        Host.Frame();
        mgr.PlayerNet.StartCoroutine(mgr.PlayerNet.DoRequestLogon(core.Username, core.Password));
        // Logon is asynchronous; the card pack array stays null until the server's reply has been
        // loaded.
        RunUntil(() => mgr.PlayerPackData.CardPackArr != null);
        // Called with true once after logon; the quality test later expects GetPackStat(false) to
        // give PACK_STAT_NONE when Do sends nothing.
        mgr.PlayerNet.GetPackStat(true);
        return mgr;
    }

    static NL2DCardQualityUI LayQuality(NL2DBaseUIManager mgr)
    {
        // c is the common tab and x the extra tab; both tabs have their own select, All and Tab
        // buttons.
        string c = "Card CardQuality Panel/Content/", x = "Card CardQuality Panel/Extra Content/";
        var paths = new List<string> { c + "Card Info/Add Info/HP Label", c + "Card Info/Add Info/AT Label", c + "Card Info/Add Info/DF Label",
            c + "Card Info/Name Label", c + "Card Info/HP Label", c + "Quality Label", c + "Cost Label", c + "Card Select Btn", c + "Do Btn",
            c + "All Btn", c + "Tab Btn", x + "Card Info/Name Label", x + "Quality Label", x + "Card Select Btn", x + "All Btn", x + "Tab Btn" };
        // Six extra tracks, "Quality 01" to "Quality 06", each with a quality label, a cost label
        // and a Do button; ExtraSubUI is read in this order by the tests.
        for (int i = 1; i <= 6; i++) paths.AddRange(new[] { "Quality Label", "Cost Label", "Do Btn" }.Select(n => x + "Quality 0" + i + "/" + n));
        // The card list is built first because the card and both select buttons open it.
        LayPack<NL2DCardPackUI>(mgr, "CardPack");
        return Screen<NL2DCardQualityUI>(mgr, "Card CardQuality UI", paths.ToArray());
    }

    /// <summary>A screen that lists the cards: its card template with a name label.</summary>
    static T LayPack<T>(NL2DBaseUIManager mgr, string name) where T : NL2DBaseUI =>
        Screen<T>(mgr, "Card " + name + " UI", "Card " + name + " Panel/Content/Card/Name Label");

    /// <summary>
    /// Order matters: the buttons array and the opened array in the first Position test line up
    /// with it index by index, and the gating check reads the names from it.
    /// </summary>
    static readonly string[] PositionControl = { "CardPack", "SkillPack", "CardUpdate", "SkillUpdate", "Enhance", "Reborn", "CardSkill", "Position" };

    /// <summary>The Position screen with its labels, slots and controls, the card info screen and the two card lists.</summary>
    static NL2DPositionUI LayPosition(NL2DBaseUIManager mgr)
    {
        string c = "Card Position Panel/Content/", k = "Card Position Panel/Control/";
        var paths = new List<string> { c + "Leadership Label", c + "LeadershipStat Label", c + "Leaderfight Label" };
        // Six slots, "CardPos Btn 01" to "06", each with a name and a level label.
        for (int i = 1; i <= 6; i++) paths.AddRange(new[] { c + "CardPos Btn 0" + i + "/Name Label", c + "CardPos Btn 0" + i + "/LV Label" });
        var pos = Screen<NL2DPositionUI>(mgr, "Card Position UI", paths.Concat(PositionControl.Select(n => k + n + " Btn")).ToArray());
        // Each slot also needs a button and a texture; the picture checks read the UITexture on
        // the slot's button object.
        for (int i = 1; i <= 6; i++) Make("Card Position UI/" + c + "CardPos Btn 0" + i, typeof(UIButton), typeof(UITexture));
        // The card info screen gets five labels and a picture, which the info-mode test reads
        // through CardShowDataInfo.
        Screen<NL2DCardInfoUI>(mgr, "Card CardInfo UI", new[] { "Name", "LV", "HP", "AT", "DF" }.Select(n => "Card CardInfo Panel/Content/Card Info/" + n + " Label").Append("Card CardInfo Panel/Content/Card Info/Pic Tex").ToArray());
        LayPack<NL2DCardPackUI>(mgr, "CardPack");
        LayPack<NL2DPositionSelectUI>(mgr, "PositionSelect");
        return pos;
    }

    /// <summary>
    /// Closing all card screens first means the active checks after a click see only what that
    /// click opened.
    /// </summary>
    static void Open(NL2DBaseUIManager mgr, string screen)
    {
        mgr.CloseAllCardUI();
        mgr.ShowUI(screen, true);
    }

    [Fact]
    public void PositionShowsTheTeamOpensEachScreenAndGoesBack()
    {
        var mgr = Lay();
        var pos = LayPosition(mgr);
        string[] control = PositionControl;
        // The Down bar's Card button is the second way into Position, with its top-bar target
        // handed over.
        var down = Screen<NL2DDownUI>(mgr, "Down UI", "Down Panel/Page 1 Content/Content/Card Btn", "Down Panel/Page 2 Content");
        // The page objects are looked up by path after Screen has made them, since the screen
        // needs both pages set.
        down.Page1Object = GameObject.Find("Down UI/Down Panel/Page 1 Content");
        down.Page2Object = GameObject.Find("Down UI/Down Panel/Page 2 Content");
        // Index i here is the screen that control button i should open; CardPack and
        // PositionSelect reuse the ones LayPosition built.
        NL2DBaseUI[] opened = { mgr.CardPackUI, Screen<NL2DSkillPackUI>(mgr, "Card SkillPack UI"),
            Screen<NL2DCardUpdateUI>(mgr, "Card CardUpdate UI"), Screen<NL2DSkillUpdateUI>(mgr, "Card SkillUpdate UI"), LayQuality(mgr),
            Screen<NL2DCardRebornUI>(mgr, "Card CardReborn UI"), Screen<NL2DCardSkillUI>(mgr, "Card CardSkill UI"),
            mgr.PositionSelectUI };
        var info = mgr.CardInfoUI;
        var shop = Screen<NL2DShopUI>(mgr, "Shop UI");
        var main = Screen<NL2DMainPageUI>(mgr, "Main Page UI");
        Host.Frame();
        // Records which Back callback fired, so the test can tell the shop binding from the main
        // page binding.
        string pressed = null;

        // With no back target given, Back gives the button to the screen before.
        mgr.BindBackBtn(shop, go => pressed = "shop");
        // The first case: Back with only shop bound closes Position and leaves shop as the back
        // target.
        Open(mgr, "PositionUI");
        pos.SetData();
        Click(mgr.TopUI.BackButton.ButtonObject);
        Assert.False(pos.UIObject.activeSelf);
        Assert.Same(shop, mgr.TopUI.BackButton.GetNowUI());

        // Down's Card button hands over the top bar's target; Back restores it even after another screen took the button.
        mgr.BindBackBtn(main, go => pressed = "main");
        // A stale name in the empty second slot; the next assertions show that the Down button
        // refreshes every slot.
        pos.CardPosInfoList[1].NameLabel.text = "stale";
        Click(down.CardButton.ButtonObject);
        Assert.True(pos.UIObject.activeSelf && down.UIObject.activeSelf);
        // Here the maximum leadership differs from the common one, so the label adds it in
        // brackets.
        Assert.Equal(("30/50 (60)", "100%", "3500"), (pos.LeadershipLabel.text, pos.LeadershipStatLabel.text, pos.FightPowerLabel.text));
        // Name and level joined by a space: an empty slot shows " " because both of its labels are
        // cleared.
        Assert.Equal(new[] { "Blade 10", " ", "Shield 5", " ", " ", " " }, pos.CardPosInfoList.Select(s => s.NameLabel.text + " " + s.LVLabel.text));
        Assert.Same(BladePic, pos.CardPosButtonList[0].ButtonObject.GetComponent<UITexture>().mainTexture);
        Assert.Null(pos.CardPosButtonList[1].ButtonObject.GetComponent<UITexture>().mainTexture);
        // Shop takes the back button again; the two clicks below show the first Back closes
        // Position and Down, and the second still reaches the main page callback bound before Down
        // was clicked.
        mgr.BindBackBtn(shop, go => pressed = "shop");
        pos.SetData();
        Click(mgr.TopUI.BackButton.ButtonObject);
        Assert.False(pos.UIObject.activeSelf || down.UIObject.activeSelf);
        Click(mgr.TopUI.BackButton.ButtonObject);
        Assert.Equal("main", pressed);

        // A filled slot opens the card's info in info mode; an empty slot, or any outside that mode, the selection.
        foreach (var (mode, slot, screen) in new[] { (false, 0, "PositionSelectUI"), (true, 1, "PositionSelectUI"), (true, 0, "CardInfoUI") })
        {
            mgr.UsePositionInfoShowMode = mode;
            Open(mgr, "PositionUI");
            pos.SetData();
            // The Position button itself is visible only in info mode.
            Assert.Equal(mode, pos.PositionButton.ButtonObject.activeSelf);
            Click(pos.CardPosButtonList[slot].ButtonObject);
            Assert.Equal(screen == "CardInfoUI", info.UIObject.activeSelf);
            Assert.Equal(screen == "CardInfoUI", pos.UIObject.activeSelf);
            Assert.Equal(screen == "PositionSelectUI", mgr.PositionSelectUI.UIObject.activeSelf);
        }

        // Each control button opens its screen; the gated ones, and the slots, do nothing while a request is pending.
        NL2DButtonUI[] buttons = { pos.CardPackButton, pos.SkillPackButton, pos.CardUpdateButton, pos.SkillUpdateButton, pos.EnhanceButton,
            pos.RebornButton, pos.CardSkillButton, pos.PositionButton };
        // Each button is tried while a request is pending and then while none is; only the four
        // gated screens refuse while busy, leaving Position open.
        for (int i = 0; i < buttons.Length; i++)
            foreach (bool busy in new[] { true, false })
            {
                mgr.PlayerNet.OnRequest = busy;
                Open(mgr, "PositionUI");
                Click(buttons[i].ButtonObject);
                bool gated = busy && (control[i] is "SkillUpdate" or "Enhance" or "Reborn" or "CardSkill");
                Assert.Equal(!gated, opened[i].UIObject.activeSelf);
                Assert.Equal(gated, pos.UIObject.activeSelf);
            }
        // A slot click while a request is pending also does nothing: Position stays open.
        mgr.PlayerNet.OnRequest = true;
        Open(mgr, "PositionUI");
        Click(pos.CardPosButtonList[1].ButtonObject);
        Assert.True(pos.UIObject.activeSelf);
    }

    [Fact]
    public void PositionInInfoModeShowsAFilledSlotsCardInFull()
    {
        var mgr = Lay();
        var pos = LayPosition(mgr);
        Host.Frame();
        mgr.UsePositionInfoShowMode = true;
        Open(mgr, "PositionUI");
        pos.SetData();
        Click(pos.CardPosButtonList[0].ButtonObject);
        var card = mgr.CardInfoUI.CardShowDataInfo;
        Assert.True(mgr.CardInfoUI.UIObject.activeSelf);
        // Blade's figures as the card info screen shows them from the seed; the same HP, 276,
        // appears on the quality screen.
        Assert.Equal(("Blade", "LV 10", "276", "128", "98"), (card.NameLabel.text, card.LVLabel.text, card.HPLabel.text, card.ATLabel.text, card.DFLabel.text));
        Assert.Same(BladePic, card.PicTexture.mainTexture);
    }

    [Fact]
    public void PositionSelectPutsTheChosenCardInTheSlot()
    {
        var mgr = Lay();
        var pos = LayPosition(mgr);
        var select = mgr.PositionSelectUI;
        InfoText.GetInfo().INFOTEXT_CHANGEPOSCARD_ERROR = "更换失败";
        Host.Frame();
        // The six slot names, read again after every change.
        string[] Slots() => pos.CardPosInfoList.Select(s => s.NameLabel.text).ToArray();

        // An empty slot takes Bow; slot 1 takes Shield from slot 3, and Blade leaves it.
        foreach (var (slot, card, after) in new[] { (1, 2, new[] { "Blade", "Bow", "Shield", "", "", "" }), (0, 1, new[] { "Shield", "Bow", "", "", "", "" }) })
        {
            Open(mgr, "PositionUI");
            pos.SetData();
            Click(pos.CardPosButtonList[slot].ButtonObject);
            // The selection lists all three cards in pack order whichever slot was clicked.
            Assert.Equal(new[] { "Blade", "Shield", "Bow" }, select.CardShowList.Select(s => s.NameLabel.text));
            Click(select.CardShowList[card].BaseObject);
            // The change goes to the server; Position reopens only when the reply has arrived, and
            // the selection is closed by then.
            RunUntil(() => pos.UIObject.activeSelf);
            Assert.False(select.UIObject.activeSelf);
            Assert.Equal(after, Slots());
        }
        // Reads alice's first card record on the server after both changes.
        Assert.Equal(0, (int)Server.Player("alice")["cards"][0][6]);

        // A card that the server does not know: the error, and the slots stay.
        Server.Player("alice")["cards"][0][9][9] = 1;
        // The fourth slot is empty; the server rejects the change, so the info box shows the error
        // and a reload shows the slots as before.
        Click(pos.CardPosButtonList[3].ButtonObject);
        Click(select.CardShowList[0].BaseObject);
        RunUntil(() => mgr.InfoUI.UIObject.activeSelf);
        Assert.Equal("更换失败", mgr.InfoUI.InfoLabel.text);
        pos.SetData();
        Assert.Equal(new[] { "Shield", "Bow", "", "", "", "" }, Slots());
    }

    [Fact]
    public void PositionRoundsTheStatAndShowsTheMaximumOnlyAboveCommon()
    {
        var mgr = Lay();
        var pos = Screen<NL2DPositionUI>(mgr, "Card Position UI", "Card Position Panel/Content/Leadership Label", "Card Position Panel/Content/LeadershipStat Label");
        Host.Frame();
        var data = mgr.PlayerPackData;
        data.MaxLeadership = data.CommonLeadership;
        // Max equals common here, so the leadership label has no bracket; the stat pairs check the
        // percentage at each edge, such as 9899 giving 98% and 199 giving 0%.
        foreach (var (stat, text) in new[] { (9900, "100%"), (9899, "98%"), (5000, "50%"), (299, "2%"), (199, "0%") })
        {
            data.LeadershipStat = stat;
            pos.SetData();
            Assert.Equal(("30/50", text), (pos.LeadershipLabel.text, pos.LeadershipStatLabel.text));
        }
    }

    [Fact]
    public void CardQualityShowsTheNextStepAndTheTracksAndUpgrades()
    {
        var mgr = Lay();
        var q = LayQuality(mgr);
        var top = mgr.TopUI;
        Host.Frame();
        // With no card every label shows zero, and Do then sends nothing, as the pack status check
        // shows.
        q.SetData(null);
        Assert.Equal(("+0", "+0", "+0", "品质 0 / 0", "0"), (q.AddHPLabel.text, q.AddATLabel.text, q.AddDFLabel.text, q.QualityLabel.text, q.CostLabel.text));
        Click(q.DoButton.ButtonObject);
        Assert.Equal(PackStatEnum.PACK_STAT_NONE, mgr.PlayerNet.GetPackStat(false));

        // Blade: level 10 (cap 20), quality 3, tracks 4,1,0,1,0,0, two stars, equipment +20%.
        q.SetData(mgr.PlayerPackData.GetCardPackDataFromID(5001));
        // The common tab for Blade: the gains for one step, quality against cap, and the step's
        // cost.
        Assert.Equal(("+6", "+4", "+2", "品质 3 / 20", "80"), (q.AddHPLabel.text, q.AddATLabel.text, q.AddDFLabel.text, q.QualityLabel.text, q.CostLabel.text));
        Assert.Equal(("Blade", "276"), (q.CardShowDataInfo.NameLabel.text, q.CardShowDataInfo.HPLabel.text));
        // One entry per track, "quality / cap cost"; the last two tracks have cap 0.
        Assert.Equal(new[] { "4 / 10 200", "1 / 10 80", "0 / 10 40", "1 / 2 120", "0 / 0 0", "0 / 0 0" }, q.ExtraSubUI.Select(s => s.QualityLabel.text + " " + s.CostLabel.text));
        Assert.Equal("品质 3 / 20", q.ExtraQualityLabel.text);

        // The All toggles of the two tabs mirror each other, and with All on the labels show the
        // totals for ten steps instead of one.
        q.AllButton.Toggle.value = true;
        Click(q.AllButton.ButtonObject);
        Assert.True(q.ExtraAllButton.Toggle.value);
        Assert.Equal(("+60", "+36", "+24", "1700"), (q.AddHPLabel.text, q.AddATLabel.text, q.AddDFLabel.text, q.CostLabel.text));
        Assert.Equal("4 / 10 1800", q.ExtraSubUI[0].QualityLabel.text + " " + q.ExtraSubUI[0].CostLabel.text);
        // Turning All off on the extra tab also turns it off on the common tab and puts the
        // one-step figures back.
        q.ExtraAllButton.Toggle.value = false;
        Click(q.ExtraAllButton.ButtonObject);
        Assert.False(q.AllButton.Toggle.value);
        Assert.Equal("+6", q.AddHPLabel.text);

        // Each tab's Tab button switches to the other content.
        Click(q.TabButton.ButtonObject);
        Assert.True(q.ExtraContent.activeSelf && !q.CommonContent.activeSelf);
        Click(q.ExtraTabButton.ButtonObject);
        Assert.True(q.CommonContent.activeSelf && !q.ExtraContent.activeSelf);

        // Do sends one step (or ten with All) and reloads the card and the top bar; each track's Do raises its track.
        Server.Player("alice")["record"][10] = 7777;
        // After Do the top bar shows the gold that the server now holds, so the reply reloads the
        // top bar as well as the card.
        Click(q.DoButton.ButtonObject);
        RunUntil(() => q.QualityLabel.text == "品质 4 / 20");
        Assert.Equal("7777", top.GoldLabel.text);
        Click(q.ExtraSubUI[0].DoButton.ButtonObject);
        RunUntil(() => q.ExtraSubUI[0].QualityLabel.text == "5 / 10");
        // With All on, one Do raises quality by ten, from 4 to 14, and the server's record agrees.
        q.AllButton.Toggle.value = true;
        Click(q.DoButton.ButtonObject);
        RunUntil(() => q.QualityLabel.text == "品质 14 / 20");
        Assert.Equal(14, (int)Server.Player("alice")["cards"][0][9][1]);

        // A card that the server does not know: the error text.
        Server.Player("alice")["cards"][0][9][9] = 1;
        // The server rejects the request, and the quality error text from Lay appears in the info
        // box.
        Click(q.DoButton.ButtonObject);
        RunUntil(() => mgr.InfoUI.UIObject.activeSelf);
        Assert.Equal("品质提升失败", mgr.InfoUI.InfoLabel.text);
    }

    [Fact]
    public void CardQualityTheCardAndBothSelectButtonsOpenTheCardPack()
    {
        var mgr = Lay();
        var q = LayQuality(mgr);
        Host.Frame();
        // The card itself and the select buttons of both tabs each close the quality screen and
        // open the card list.
        foreach (var button in new[] { q.CardShowDataInfo.CardButton, q.CardSelectButton, q.ExtraCardSelectButton })
        {
            Open(mgr, "CardQualityUI");
            Click(button.ButtonObject);
            Assert.False(q.UIObject.activeSelf);
            Assert.True(mgr.CardPackUI.UIObject.activeSelf);
        }
    }

    [Fact]
    public void CardQualityTakesTheCardChosenInThePackAndUpgradesIt()
    {
        // Changed before Lay, so the logon loads Shield without this entry; the screen then shows
        // quality 0 with cap 10.
        Server.Player("alice")["cards"][1][9][10] = null;
        var mgr = Lay();
        var q = LayQuality(mgr);
        var pack = mgr.CardPackUI;
        Host.Frame();
        Open(mgr, "CardQualityUI");
        Click(q.CardSelectButton.ButtonObject);
        Assert.Equal(new[] { "Blade", "Shield", "Bow" }, pack.CardShowList.Select(s => s.NameLabel.text));

        // Shield, with no quality data yet: shown at 0, and both the quality and a track go up.
        Click(pack.CardShowList[1].BaseObject);
        Assert.True(q.UIObject.activeSelf && !pack.UIObject.activeSelf);
        Assert.Equal(("Shield", "品质 0 / 10"), (q.CardShowDataInfo.NameLabel.text, q.QualityLabel.text));
        Click(q.DoButton.ButtonObject);
        RunUntil(() => q.QualityLabel.text == "品质 1 / 10");
        Click(q.ExtraSubUI[0].DoButton.ButtonObject);
        // Shield's first track has cap 5, unlike Blade's 10.
        RunUntil(() => q.ExtraSubUI[0].QualityLabel.text == "1 / 5");
        Assert.Equal(1, (int)Server.Player("alice")["cards"][1][9][1]);
    }

    NL2DSkillInfoUI LaySkillInfo(NL2DBaseUIManager mgr)
    {
        string c = "Card SkillInfo Panel/Control/";
        // With a cap of two, the controls turn off once the skill pack screen is open beside the
        // skill info.
        mgr.MaxShowControlUINum = 2;
        Screen<NL2DSkillPackUI>(mgr, "Card SkillPack UI");
        Screen<NL2DSkillUpdateUI>(mgr, "Card SkillUpdate UI");
        return Screen<NL2DSkillInfoUI>(mgr, "Card SkillInfo UI", "Card SkillInfo Panel/Content/Name Label", "Card SkillInfo Panel/Content/LV Label",
            c + "Update Btn", c + "Uninstall Btn", c + "Close Btn", c + "Protect Btn", c + "Protect Btn/New");
    }

    [Fact]
    public void SkillInfoProtectsDropsUpdatesAndCloses()
    {
        var mgr = Lay();
        var si = LaySkillInfo(mgr);
        Host.Frame();
        var skill = Server.Player("alice")["skills"][0][2];
        // The "New" child of the Protect button is the mark that the skill is protected.
        var mark = si.ProtectButton.ButtonObject.transform.Find("New").gameObject;
        Open(mgr, "SkillInfoUI");
        si.SetSkillInfoData(mgr.PlayerPackData.GetSkillPackDataFromID(7001));
        Assert.Equal(("Fire", "LV 2"), (si.SkillShowDataInfo.NameLabel.text, si.SkillShowDataInfo.LVLabel.text));
        Assert.False(mark.activeSelf);
        Assert.True(si.DropButton.Button.isEnabled && si.UpdateButton.Button.isEnabled);

        // Protect flips on the server and the mark follows each reply; the second click clears it
        // again.
        Click(si.ProtectButton.ButtonObject);
        RunUntil(() => mark.activeSelf);
        Assert.Equal(1, (int)skill[4]);
        Click(si.ProtectButton.ButtonObject);
        RunUntil(() => !mark.activeSelf);

        // Dropping updates the server's record and disables the Drop button once the reply is in.
        Click(si.DropButton.ButtonObject);
        RunUntil(() => !si.DropButton.Button.isEnabled);
        Assert.Equal((-1, -1), ((int)skill[1], (int)skill[2]));

        // Controls show only below MaxShowControlUINum open card screens.
        mgr.ShowUI("SkillPackUI", true);
        // With the skill pack also open, a reload leaves Update disabled; after Open closes it,
        // Update is enabled and opens the skill update screen.
        si.SetSkillInfoData(si.SkillDataArrOnShow);
        Assert.False(si.UpdateButton.Button.isEnabled);
        Open(mgr, "SkillInfoUI");
        si.SetSkillInfoData(si.SkillDataArrOnShow);
        Click(si.UpdateButton.ButtonObject);
        Assert.False(si.UIObject.activeSelf);
        Assert.True(mgr.SkillUpdateUI.UIObject.activeSelf);

        Open(mgr, "SkillInfoUI");
        si.SetSkillInfoData(si.SkillDataArrOnShow);
        // Close shuts the screen and leaves the back button with no target.
        Click(si.CloseButton.ButtonObject);
        Assert.False(si.UIObject.activeSelf);
        Assert.Null(mgr.TopUI.BackButton.GetNowUI());

        // A skill that the server does not know: the error text.
        Server.Player("alice")["skills"][0][4] = 1;
        // The skill record was changed so the server rejects it; the protect error from Lay
        // appears.
        Click(si.ProtectButton.ButtonObject);
        RunUntil(() => mgr.InfoUI.UIObject.activeSelf);
        Assert.Equal("保护设置失败", mgr.InfoUI.InfoLabel.text);
    }

    [Fact]
    public void SkillInfoOffersNoDropForASkillWithoutANumber()
    {
        var mgr = Lay();
        var si = LaySkillInfo(mgr);
        Host.Frame();
        var entry = mgr.PlayerPackData.GetSkillPackDataFromID(7001);
        // The same skill with -1 as the third entry: Update stays enabled while Drop is disabled.
        si.SetSkillInfoData(new Array(entry[0], entry[1], -1));
        Assert.True(si.UpdateButton.Button.isEnabled);
        Assert.False(si.DropButton.Button.isEnabled);
    }
}
