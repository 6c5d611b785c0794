/*
 * Tests for the world map screen. Each test calls Lay to build a manager, the sibling screens, the
 * map tables and the map's widget lists, and to log a seeded player on through the test server. It
 * then usually calls FreshData before reading labels, textures and active flags. The seed can be
 * edited through Server.Player, and a later Logon makes the client see the change. Sent reads the
 * requests back out of the printed log. Printing is off during Lay's logon, so a command assertion
 * only sees what the test itself caused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static ScreenTests;
using Array = UnityScript.Lang.Array;
using Map = NL2DWorldMapUI;

/// <summary>The world map screen: its map state from the save, the fight and story requests, the sigil replay, the wheel and panels.</summary>
public class WorldMapTests : Scene
{
    /// <summary>
    /// Root path of the map panel, used by every object made or found here. The paths passed to
    /// Screen start at "Map Panel/" instead, so both sets end up under the same panel.
    /// </summary>
    const string P = "World Map UI/Map Panel/";
    NL2DBaseUIManager mgr;
    PackData data;
    Map map;
    /// <summary>
    /// Sigil pictures keyed by sigil ID, named so a failed assertion shows which one it got. Lay
    /// gives typePic as the type picture only to IDs above 100, so here only sigil 101 has one.
    /// </summary>
    readonly Dictionary<int, Texture2D> sigil = new[] { 1, 2, 3, 101 }.ToDictionary(i => i, i => new Texture2D(1, 1) { name = "sigil " + i });
    readonly Texture2D typePic = new Texture2D(1, 1);

    /// <summary>
    /// Action is fixed at 5. The params become the node's sigil IDs, which the button shows as its
    /// A and B pictures: N2's (2, 3) are asserted as NodeSigilAList[0] and NodeSigilBList[0].
    /// </summary>
    static NodeContent Node(string name, int type, int fade, int failure, params int[] sigils) =>
        new NodeContent { Name = name, TypeID = type, FadeType = fade, FailureType = failure, Action = 5, SigilID = sigils };

    /// <summary>
    /// LastTime of 0.1 keeps each effect short, so RunUntil loops that wait for a root to turn off
    /// end quickly.
    /// </summary>
    static Map.MapEffectSet Effect(string path) => new Map.MapEffectSet { RootObject = Make(P + path), LastTime = 0.1f };

    static GameObject[] Objs(int n, Func<int, string> path) => Enumerable.Range(0, n).Select(i => Make(P + path(i))).ToArray();

    /// <summary>The paths of spec, where each "{a,b}" gives one path per choice (e.g. "Node 0{0,1}/{Back,Head} Tex").</summary>
    static IEnumerable<string> Paths(string spec)
    {
        // The last '{' has no '{' after it, so it is always an innermost group, and the first '}'
        // after it closes that group. Expanding it first and recursing lets nested groups work.
        // For "Node 0{0,1}/{Back,Head} Tex", the group {Back,Head} is expanded first, then each
        // result expands {0,1}, giving four paths. When there is no brace, at is -1, and Math.Max
        // keeps the IndexOf start valid.
        int at = spec.LastIndexOf('{'), end = spec.IndexOf('}', Math.Max(at, 0));
        return at < 0 ? new[] { spec } : spec[(at + 1)..end].Split(',').SelectMany(c => Paths(spec[..at] + c + spec[(end + 1)..]));
    }

    /// <summary>
    /// Lays the screen (three node buttons, eight sigil slots) and the map tables (map 1: four nodes from node 1; map 2:
    /// three from node 2), then logs alice on: her team, map save and star records come from the seed (tests change it first).
    /// </summary>
    void Lay(int mapId = 1)
    {
        // The manager talks to the test server's game URL. Everything below hangs off it.
        mgr = Manager(Server.GameUrl);
        // Three screen effect objects. Later tests look for "Screen Effect 1(Clone)" and "Screen
        // Effect 2(Clone)" under "Data Logic Root".
        mgr.EffectObjectArr = Enumerable.Range(0, 3).Select(i => new GameObject("Screen Effect " + i)).ToArray();
        data = mgr.PlayerPackData;
        data.CardInfoArr = new[] { 101, 102, 103 }.Select(id => new CardInfoContent { ID = id }).ToArray();
        // The formula shown in row 0 uses sigils 1 and 2, with target 3 and level 9. The first
        // test expects the target in the fade texture, not the plain one.
        var formula = new MapFormula { ID = 2, Name = "Fire", SigilID = new[] { 1, 2 }, TargetID = 3, Level = 9 };
        // Map 1 has MaxID 4 and starts at node 1, and button names read "(index + 1 / MaxID)": N2
        // becomes "(3 / 4)  N2". Map 2 starts at node 2, which
        // ASaveOnAnotherMapStartsThisMapAtItsStartNode relies on.
        data.MapInfoManager = new StoryMapSet
        {
            SigilDataArr = sigil.Select(s => new SigilData { ID = s.Key, Pic = s.Value, TypePic = s.Key > 100 ? typePic : null }).ToArray(),
            MapInfoArr = new[] {
                new MapInfoContent { ID = 1, TypeID = 3, AreaID = 1, MaxID = 4, StartID = 1, Action = 10,
                    StartMaxStep = 9, StartFinalStep = 7, StartFinalLevel = 1, StartRewardLevel = 2,
                    Formula = new MapFormula { EleNum = 1, EleList = new[] { formula } },
                    NodeContentArr = new[] { Node("N0", 0, 0, 2, 1), Node("N1", 0, 1, 0, 1, 101), Node("N2", -1, 0, 2, 2, 3), Node("N3", 0, 1, 1) } },
                new MapInfoContent { ID = 2, TypeID = 3, MaxID = 3, StartID = 2, NodeContentArr = new[] { Node("L0", 0, 0, 0), Node("L1", 0, 0, 0), Node("L2", 0, 0, 0) } } },
        };
        // These texts are set here so tests can match the boss suffix and the two fight error
        // messages exactly.
        var text = InfoText.GetInfo();
        (text.INFOTEXT_MAP_NAME_NODEBOSSADD, text.INFOTEXT_DEFAULT_ERROR_LEADERSHIP, text.INFOTEXT_DEFAULT_ERROR_BATTLEEMPTY) = (" (boss)", "leadership too low", "no team");
        // The top bar, info, area, reward, waiting and film screens must exist because the map's
        // buttons open them or write into them.
        Screen<NL2DTopUI>(mgr, "Top UI", "Top Panel/Control/Back Btn");
        Screen<NL2DInfoUI>(mgr, "Info UI", "Info Panel/Info Label");
        Screen<NL2DWorldAreaUI>(mgr, "World Area UI"); Screen<NL2DRewardUI>(mgr, "Reward UI");
        Screen<NL2DWaitingUI>(mgr, "Waiting UI"); Screen<NL2DFilmUI>(mgr, "Film UI");
        // Each spec is expanded by Paths. For example, "Node 0{0,1,2}" yields the three node
        // buttons and "Sigil 0{0..7}" the eight sigil slots.
        map = Screen<Map>(mgr, "World Map UI", new[] {
            "{Sigil Info/Del,Spell/Up,Spell/Down,Formula/Up,Film/Title,Info/Fight,Info/Skip} Btn",
            "Film/Film Btn 0{0,1,2}", "Content/{Step,Final Step,Final LV,Reward LV,Score,Action} Label",
            "Fight/Name Label", "Fight/{Fight,Sweep,Reset,Position,Area,Info,Boss} Btn",
            "Node/Node Btn 0{0,1,2}/{Normal Tex,Click Tex,Name Label,Sigil A Tex,Sigil B Tex,Effect/Effect 0{0,1}}",
            "Node/Node Btn 0{0,1,2}/{Focus/Focus Tex/Focus Tex 0{0,1,2},Type/Type 0{0,1}/Show 0{0,1}}", "Node/Stat 0{0,1,2}/Pass",
            "Spell/Wheel/Node 0{0,1,2,3,4}/{Sigil Tex,LV Label,Focus}", "Sigil/Sigil 0{0,1,2,3,4,5,6,7}/{Front,Back} Tex",
        }.SelectMany(Paths).Select(p => "Map Panel/" + p).ToArray());
        // Three node buttons, so on map 1 from node 2 the third button has no node unless
        // UseNodeCircle wraps it.
        map.NodeButtonNumMax = map.NodeShowNum = 3;
        (map.NodeFocusNum, map.NodeEffectNum, map.NodeTypeNum, map.FilmTestNodeNum) = (3, 2, 2, 1);
        // Short times keep the sigil replay stages within a few RunUntil frames.
        map.NodeSigilStartEffectTime = map.NodeSigilPreEffectTime = map.NodeSigilEndEffectTime = map.NodeSigilWaitEffectTime = 0.2f;
        (map.MapSpellNodeEffectTime, map.NodeFormulaRootUpValue) = (0.2f, 40);
        // Builds the eight sigil slot objects for a given sub-part, such as the slot itself or its
        // Start, Pre and End effect objects.
        GameObject[] Slots(string part) => Objs(8, i => "Sigil/Sigil 0" + i + part);
        (map.NodeSigilList, map.NodeSigilStartEffect, map.NodeSigilPreEffect, map.NodeSigilEndEffect) = (Slots(""), Slots("/Start"), Slots("/Pre"), Slots("/End"));
        map.MapFateStatRotation = Objs(3, i => "Fate/Rotation " + i);
        map.MapFateBossObject = Make(P + "Fate/Boss");
        map.MapRewardTypeObject = Objs(2, i => "Reward/Type " + i);
        map.ObjTexList = new Texture2D[4];
        map.MapStar = new MapStarUI { StarObject = Objs(3, i => "Star/Star " + i) };
        // Makes a component on formula row 0. Row 1 gets only a root, and the first test expects
        // that root hidden with map 1's single formula.
        T W<T>(string name) where T : Component => Make<T>(P + "Formula/Row 0/" + name);
        map.NodeFormulaList = new[] { new Map.NodeFormulaUI { RootObject = Make(P + "Formula/Row 0"), NameLabel = W<UILabel>("Name"), StatLabel = W<UILabel>("Stat"),
            ContentLabel = W<UILabel>("Content"), TargetTex = W<UITexture>("Target"), TargetFadeTex = W<UITexture>("Fade"), SigilBackList = new UITexture[3],
            SigilTexList = new[] { W<UITexture>("Sigil 0"), W<UITexture>("Sigil 1"), W<UITexture>("Sigil 2") } }, new Map.NodeFormulaUI { RootObject = Make(P + "Formula/Row 1") } };
        // Ten map effects, because the tests watch indices 5 (reset and condition), 7 and 8 (stage
        // clear), and 9 (node passed).
        map.MapEffectArr = Enumerable.Range(0, 10).Select(i => Effect("Effect/Map " + i)).ToArray();
        map.SigilMapEffectArr = new[] { Effect("Effect/Sigil 0"), Effect("Effect/Sigil 1") };
        map.TitleSet = Effect("Title");
        map.TitleSet.ShowLabel = Make<UILabel>(P + "Title/Name");
        map.SigilInfoSet = Effect("Sigil Info");
        (map.SigilInfoSet.ButtonObject, map.SigilInfoSet.ShowTexture) = (Make(P + "Sigil Info/Close Btn", typeof(UIButton)), Make<UITexture>(P + "Sigil Info/Pic"));
        (map.MapID, map.AreaID) = (mapId, 1);
        Host.Frame();
        // The logon's own request is not printed, so Sent starts empty and FightSweepAndReset can
        // assert that refused clicks sent nothing.
        core.PrintInfo = false;
        Logon();
        core.PrintInfo = true;
        // Shown only after the logon, so the screen opens with the map save and records already
        // stored.
        map.ShowUI(true);
    }

    /// <summary>LOGON, as the top bar's refresh does: the player record, packs, map save and star records from the server.</summary>
    void Logon()
    {
        // The old array reference is kept, and the wait ends once the logon reply has replaced it.
        // Logon therefore returns only after the new player data is in place.
        var record = mgr.PlayerNet.PersonDataArr;
        mgr.PlayerNet.StartCoroutine(mgr.PlayerNet.DoRequestLogon(core.Username, core.Password));
        RunUntil(() => !ReferenceEquals(mgr.PlayerNet.PersonDataArr, record));
    }

    /// <summary>
    /// Appends " Label" to a panel-relative path. "Fight/Name" reads "World Map UI/Map
    /// Panel/Fight/Name Label".
    /// </summary>
    string Text(string path) => GameObject.Find(P + path + " Label").GetComponent<UILabel>().text;
    /// <summary>The run's texts: step, final step, final and reward level, score, stamina.</summary>
    string[] Run() => new[] { "Step", "Final Step", "Final LV", "Reward LV", "Score", "Action" }.Select(n => Text("Content/" + n)).ToArray();
    /// <summary>
    /// Uses activeSelf, so an object counts as on even while a parent is hidden.
    /// </summary>
    static bool[] On(IEnumerable<GameObject> objs) => objs.Select(o => o.activeSelf).ToArray();
    /// <summary>
    /// A hidden texture counts as null, so assertions treat hidden and empty the same.
    /// </summary>
    Texture Pic(UITexture tex) => tex.gameObject.activeSelf ? tex.mainTexture : null;
    bool Playing(Map.MapEffectSet set) => set.RootObject.activeSelf;
    /// <summary>The requests sent so far, as "cmd param" (e.g. "6 [3,1,0,1]").</summary>
    List<string> Sent() => Regex.Matches(Printed, @"request : \S*cmd=(\d+)\S*param=(\S*)").Select(m => m.Groups[1] + " " + Uri.UnescapeDataString(m.Groups[2].Value)).ToList();

    [Fact]
    public void FreshDataShowsTheSavedRunOrTheMapStart()
    {
        Lay();
        // FreshData returns true once the map state is read. The refused case at the end of this
        // test returns false.
        Assert.True(map.FreshData());
        // The save (map 1, node 1 cleared, two stars): its values, the current node 2 and the buttons from it.
        Assert.True(map.OnMapSaveActive && map.ResetButton.Button.isEnabled);
        Assert.Equal((2, "N2"), (map.NowNodeID, Text("Fight/Name")));
        Assert.Equal(new[] { "3 / 9", "5", "LV 2", "LV 3", "120", "5" }, Run());
        Assert.Equal(new[] { false, true, true, true, false }, On(map.MapRewardTypeObject.Concat(map.MapStar.StarObject)));
        var b = map.NodeButtonList;
        // Node 2 is index 2 of four, hence "(3 / 4)". Node 3 gets the " (boss)" suffix set in Lay.
        Assert.Equal(("(3 / 4)  N2", "(4 / 4)  N3 (boss)"), (b[0].NameLabel.text, b[1].NameLabel.text));
        // Nodes 2 and 3 fill two buttons, and map 1 has no node 4, so the third button is off.
        Assert.False(b[2].ButtonObject.activeSelf);
        Assert.Equal(new[] { true, true, false }, On(map.NodeStatList.Select(s => s.PassObject)));
        // N3 has no sigils, so its A picture is hidden and reads as null.
        Assert.Equal((sigil[2], sigil[3], null), (Pic(map.NodeSigilAList[0]), Pic(map.NodeSigilBList[0]), Pic(map.NodeSigilAList[1])));
        // Node 2 fades with the boss block (1), its failure type 2 shown as 1; node 3 with the fate state (1).
        var info = map.NodeInfUI;
        Assert.True(info[0].NodeTypeObject[0].activeSelf && info[0].NodeTypeFadeObject[0].activeSelf && info[0].NodeEffectObject[0].activeSelf);
        Assert.Equal(new[] { false, true, false }, On(info[0].NodeFocusObject));
        Assert.True(info[1].NodeTypeObject[1].activeSelf && info[1].NodeEffectObject[1].activeSelf && map.MapFateBossObject.activeSelf);
        // The wheel's slots (1 LV 2, 2 LV 1) light two markers.
        var wheel = map.MapSpellNodeArr;
        Assert.Equal(("LV 2", "LV 1", "", sigil[1], null), (wheel[0].LevelLabel.text, wheel[2].LevelLabel.text, wheel[1].LevelLabel.text, Pic(wheel[0].SigilTex), Pic(wheel[1].SigilTex)));
        Assert.Equal(new[] { true, true, false }, On(map.MapFateStatRotation));
        Assert.Equal(new[] { true, false, false, false, false }, On(wheel.Select(n => n.FocusObject)));
        // The formula row: its sigils, its count in the save (4), its target faded below level 9 (alice is 5).
        var row = map.NodeFormulaList[0];
        Assert.Equal(("Fire", "4", "LV 9"), (row.NameLabel.text, row.StatLabel.text, row.ContentLabel.text));
        Assert.Equal((sigil[1], sigil[2], null, null, sigil[3]), (Pic(row.SigilTexList[0]), Pic(row.SigilTexList[1]), Pic(row.SigilTexList[2]), Pic(row.TargetTex), Pic(row.TargetFadeTex)));
        Assert.False(map.NodeFormulaList[1].RootObject.activeSelf);

        // Circling nodes: the third button wraps to node 0, with its type-1 picture as no boss.
        map.UseNodeCircle = true;
        map.FreshData();
        // With circling on, the third button wraps to node 0, "(1 / 4)". N3 now shows without the
        // boss suffix.
        Assert.Equal(("(1 / 4)  N0", "(4 / 4)  N3"), (b[2].NameLabel.text, b[1].NameLabel.text));
        Assert.Equal(sigil[1], Pic(map.NodeSigilAList[2]));

        // No save: the map's start values at node 1, its stamina without the map's cost; at node 0 with it.
        Server.Player("alice")["save"][0][3] = -1;
        // Logs on again so the client receives the edited seed.
        Logon();
        map.UseNodeCircle = false;
        Assert.True(map.FreshData());
        Assert.False(map.OnMapSaveActive || map.ResetButton.Button.isEnabled || map.MapFateBossObject.activeSelf || info[0].NodeEffectObject[1].activeSelf);
        Assert.Equal(new[] { "0 / 9", "7", "LV 1", "LV 2", "0", "5" }, Run());
        Assert.Equal((1, "N1", "(2 / 4)  N1", "", "0"), (map.NowNodeID, Text("Fight/Name"), b[0].NameLabel.text, wheel[0].LevelLabel.text, row.StatLabel.text));
        Assert.Equal((sigil[1], typePic), (Pic(map.NodeSigilAList[0]), Pic(map.NodeSigilBList[0])));
        // The expected 15 is the 5 shown at node 1 plus map 1's Action of 10.
        map.MapInfoData.StartID = 0;
        map.FreshData();
        Assert.Equal("15", Text("Content/Action"));

        // A refused Story action changes nothing.
        mgr.PlayerNet.OnRequest = true;
        map.MapInfoData.StartID = 2;
        Assert.False(map.FreshData());
        Assert.Equal((0, "N0"), (map.NowNodeID, Text("Fight/Name")));
        Assert.DoesNotContain("Exception", Printed);
    }

    [Fact]
    public void ASaveOnAnotherMapStartsThisMapAtItsStartNode()
    {
        Lay(2);
        Assert.True(map.FreshData());
        // Map 2's StartID of 2 gives node 2, L2, and no active save.
        Assert.Equal((false, 2, "L2"), (map.OnMapSaveActive, map.NowNodeID, Text("Fight/Name")));
    }

    [Fact]
    public void FightSweepAndResetSendTheirStoryCommands()
    {
        Lay();
        map.FreshData();
        // An empty battle pack stops the sweep with "no team". Leadership 60 then stops the fight.
        // Neither click sends anything.
        data.BattleCardPackArr = new Array();
        Click(map.SweepButton.ButtonObject);
        Assert.Equal("no team", mgr.InfoUI.InfoLabel.text);
        data.Leadership = 60;
        Click(map.FightButton.ButtonObject);
        Assert.Equal("leadership too low", mgr.InfoUI.InfoLabel.text);
        Assert.Empty(Sent());

        // Two stars: no film. The server moves the run one node on.
        Logon();
        Click(map.FightButton.ButtonObject);
        // SaveCmdStat set by the client marks that the fight reply has been handled.
        RunUntil(() => mgr.PlayerNet.SaveCmdStat != null);
        Assert.Equal((1, 2, -1), (mgr.OnBattleMapID, mgr.OnBattleNodeID, mgr.OnBattleMapType));
        Assert.Equal("6 [3,1,0,0]", Sent().Last());
        // The server's save and the client's SaveArr must agree after the fight.
        Assert.Equal((2, 2), ((int)Server.Player("alice")["save"][0][2], (int)((Array)mgr.PlayerNet.SaveArr[0])[2]));
        // The film is forced by the always-film setting, or with no star yet.
        mgr.GuideUI.SetAlwaysShowFilm = 1;
        // The info panel's fight button sends the same command as the fight button.
        Click(map.InfoFightButton.ButtonObject);
        RunUntil(() => !mgr.PlayerNet.OnRequest);
        Assert.Equal("6 [3,1,0,1]", Sent().Last());
        (mgr.GuideUI.SetAlwaysShowFilm, Server.Player("alice")["records"]) = (0, new JsonArray());
        Logon();
        Click(map.FightButton.ButtonObject);
        RunUntil(() => !mgr.PlayerNet.OnRequest);
        Assert.Equal("6 [3,1,0,1]", Sent().Last());

        // The sweep: the wipe reward of the map, the waiting screen closed.
        Click(map.SweepButton.ButtonObject);
        // The reward screen opening marks the end of the sweep.
        RunUntil(() => mgr.RewardUI.UIObject.activeSelf);
        Assert.Equal(("6 [3,1,1,0]", 1, -1), (Sent().Last(), mgr.RewardUI.MapID, mgr.OnBattleNodeID));
        Assert.False(mgr.WaitingUI.UIObject.activeSelf || mgr.PlayerNet.OnRequest);

        // The reset: node -1, effect 5, and the map back on its start.
        map.FreshData();
        Click(map.ResetButton.ButtonObject);
        RunUntil(() => Playing(map.MapEffectArr[5]));
        Assert.Equal(("6 [-1,1,0,0]", false, "N1", "7"), (Sent().Last(), map.OnMapSaveActive, Text("Fight/Name"), Text("Content/Final Step")));
        // The reset plays the third screen effect as well as map effect 5.
        Assert.NotNull(GameObject.Find("Data Logic Root/Screen Effect 2(Clone)"));
        RunUntil(() => !Playing(map.MapEffectArr[5]));
        int sent = Sent().Count;
        // With the save gone, a direct Reset call sends no request. The count taken before the
        // call proves this.
        map.Reset(null);
        Host.Frame();
        Assert.Equal(sent, Sent().Count);
        Assert.DoesNotContain("Exception", Printed);
    }

    [Fact]
    public void StoryActionsSendTheActionThenPlayTheChangedNodesAndTheReplay()
    {
        Lay();
        map.FreshData();
        // Opens the info panel so its skip button is live.
        map.OpenNowInfo(null);
        Click(map.InfoSkipButton.ButtonObject);
        // The info panel closing marks that the skip reply has been applied.
        RunUntil(() => !map.ShowInfo);
        Assert.Equal(("35 [0,50,0]", 3, "N3"), (Sent().Last(), map.NowNodeID, Text("Fight/Name")));
        Assert.NotNull(GameObject.Find("Data Logic Root/Screen Effect 1(Clone)"));
        Assert.DoesNotContain(map.MapEffectArr, Playing);

        // Outcome 5 counts node condition 5: its map effect plays, with effect 9 (a node passed).
        map.ActiveStory(0, 5, 0);
        RunUntil(() => Playing(map.MapEffectArr[9]));
        Assert.Equal(new[] { 5, 9 }, Enumerable.Range(0, 10).Where(i => Playing(map.MapEffectArr[i])));

        // Deleting: only slots 0..7; the server's fade of slot 1 is replayed, the fight buttons off (Fight sends nothing) meanwhile.
        map.OnChooseSigilID = 8;
        // Slot 8 is outside 0..7, so the click sends nothing and the count stays 2.
        Click(map.DelSigilButton.ButtonObject);
        Host.Frame();
        Assert.Equal(2, Sent().Count);
        map.OnChooseSigilID = 1;
        Click(map.DelSigilButton.ButtonObject);
        RunUntil(() => map.NodeSigilPreEffect[1].activeSelf);
        // Sending the delete clears the chosen slot to -1.
        Assert.Equal(("35 [4,1,0]", -1), (Sent().Last(), map.OnChooseSigilID));
        Host.Frame();
        // The fight buttons are off during the replay, so this click adds no request and the last
        // request stays the delete.
        Click(map.FightButton.ButtonObject);
        Assert.Equal("35 [4,1,0]", Sent().Last());
        RunUntil(() => !map.OnShowSigilEffect);
        Host.Frame();
        // The fight button is re-enabled only after the replay has ended.
        Assert.True(map.FightButton.Button.isEnabled);
        // After the fade of slot 1, the queue of 1, 2, 3 has closed up to 1, 3, and slot 2 is off.
        Assert.Equal((sigil[1], sigil[3]), (map.NodeSigilListFront[0].mainTexture, map.NodeSigilListFront[1].mainTexture));
        Assert.False(map.NodeSigilList[2].activeSelf);

        // A refusal (-1: no sigil in slot 7) changes nothing.
        map.OpenNowInfo(null);
        map.OnChooseSigilID = 7;
        Click(map.DelSigilButton.ButtonObject);
        RunUntil(() => !mgr.PlayerNet.OnRequest);
        Host.Frame();
        Assert.Equal("35 [4,7,0]", Sent().Last());
        // After the refusal, the choice 7, the open info panel and the slots are left as they
        // were.
        Assert.True(map.ShowInfo && map.OnChooseSigilID == 7 && map.NodeSigilList[1].activeSelf);
        Assert.DoesNotContain("Exception", Printed);
    }

    [Fact]
    public void ASigilSlotClickChoosesItForDeleteAndCloseDropsIt()
    {
        Lay();
        map.FreshData();
        // Slot 3 is empty after FreshData (the queue holds 1, 2, 3), so clicking it opens no info
        // panel.
        Click(map.NodeSigilList[3]);
        Assert.False(Playing(map.SigilInfoSet));
        Click(map.NodeSigilList[0]);
        Assert.Equal((true, 0, sigil[1]), (Playing(map.SigilInfoSet), map.OnChooseSigilID, map.SigilInfoSet.ShowTexture.mainTexture));
        // Closing the panel drops the choice, so the delete click that follows sends nothing.
        Click(map.SigilInfoSet.ButtonObject);
        Click(map.DelSigilButton.ButtonObject);
        Host.Frame();
        Assert.Equal((false, -1), (Playing(map.SigilInfoSet), map.OnChooseSigilID));
        Assert.Empty(Sent());

        // Slot 2 (sigil 3) deleted: the panel closes, the replay fades it, the queue keeps 1 and 2.
        Click(map.NodeSigilList[2]);
        Click(map.DelSigilButton.ButtonObject);
        RunUntil(() => !Playing(map.SigilInfoSet));
        RunUntil(() => !map.OnShowSigilEffect);
        // Single also proves that the earlier close and delete sent nothing.
        Assert.Equal("35 [4,2,0]", Sent().Single());
        Assert.Equal(new[] { true, true, false }, On(map.NodeSigilList.Take(3)));
        Assert.DoesNotContain("Exception", Printed);
    }

    [Fact]
    public void APlayerWithNoSaveStartsTheMapAtItsStartAndAFightStartsHisRun()
    {
        Lay();
        // Bob gets alice's cards so that his fight passes the team check.
        Server.Player("bob")["cards"] = Server.Player("alice")["cards"].DeepClone();
        (core.Username, core.Password) = ("bob", "hunter2");
        Logon();
        Assert.True(map.FreshData());
        Assert.Equal((false, 1, "N1"), (map.OnMapSaveActive, map.NowNodeID, Text("Fight/Name")));
        Click(map.FightButton.ButtonObject);
        RunUntil(() => mgr.PlayerNet.SaveCmdStat != null);
        // The server writes bob's first save entry as a result of the fight.
        Assert.Equal(("6 [3,1,0,1]", "[0,1,0,0,-1]"), (Sent().Last(), Server.Player("bob")["save"][0].ToJsonString()));
        // After the fight, FreshData sees bob's new save.
        Assert.True(map.FreshData() && map.OnMapSaveActive);
        Assert.DoesNotContain("Exception", Printed);
    }

    [Fact]
    public void SigilReplayAddsFadesRemovesAndClearsInTurn()
    {
        Lay();
        map.FreshData();
        // A save on another map replays nothing.
        map.MapID = 2;
        // With MapID set to 2 and the save on map 1, nothing is replayed and slot 2 keeps its
        // sigil.
        map.BattleEndBack();
        Assert.False(map.OnShowSigilEffect);
        Assert.True(map.NodeSigilList[2].activeSelf);

        // Start (1, 2, 3, 1); type 0 adds 2 in slot 4.
        map.MapID = 1;
        map.BattleEndBack();
        Assert.True(map.OnShowSigilEffect && map.NodeSigilList[3].activeSelf && map.NodeSigilStartEffect[4].activeSelf);
        Assert.Equal(sigil[2], map.NodeSigilListFront[4].mainTexture);
        // Type 3 fades slots 0 and 2 and keeps the rest in order: (2, 1, 2).
        RunUntil(() => map.NodeSigilPreEffect[0].activeSelf);
        Assert.True(map.NodeSigilPreEffect[2].activeSelf);
        Assert.False(map.NodeSigilPreEffect[1].activeSelf || Playing(map.SigilMapEffectArr[1]));
        // Type 1 fades the run of two from slot 0, with the combined effect of two sigils; (2) is left.
        RunUntil(() => Playing(map.SigilMapEffectArr[1]));
        Assert.Equal(new[] { sigil[2], sigil[1], sigil[2] }, map.NodeSigilListFront.Take(3).Select(t => t.mainTexture));
        Assert.False(map.NodeSigilList[3].activeSelf);
        Assert.True(map.NodeSigilPreEffect[1].activeSelf);
        // Type 2 clears for a new stage, with map effects 7 and 8.
        RunUntil(() => Playing(map.MapEffectArr[7]));
        Assert.True(Playing(map.MapEffectArr[8]));
        Assert.Equal(sigil[2], map.NodeSigilListFront[0].mainTexture);
        Assert.False(map.NodeSigilList[1].activeSelf);
        RunUntil(() => !map.OnShowSigilEffect);
        Assert.DoesNotContain(map.NodeSigilList, s => s.activeSelf);

        // Two fades in turn: the second drops only its own slot of the list that the first left, (2, 1) -> (2).
        Server.Player("alice")["save"][5][6] = JsonNode.Parse("[[3,[[0,1],[2,3]]],[3,[[1,1]]]]");
        // Logs on again so the client receives the edited replay list before BattleEndBack reads
        // it.
        Logon();
        map.BattleEndBack();
        RunUntil(() => !map.OnShowSigilEffect);
        Assert.Equal((true, false, sigil[2]), (map.NodeSigilList[0].activeSelf, map.NodeSigilList[1].activeSelf, map.NodeSigilListFront[0].mainTexture));
        Assert.DoesNotContain("Exception", Printed);
    }

    [Fact]
    public void WheelFormulaPanelTeamAreaAndFilmButtons()
    {
        Lay();
        map.FreshData();
        Click(map.MapSpellDownButton.ButtonObject);
        // Down moves the focus from slot 0 to slot 4 and turns the wheel to 72 degrees, one fifth
        // of a turn for five slots.
        Assert.Equal((4, 7), (map.OnFocusMapSpell, map.TmpUIStat));
        Assert.Equal(72f, map.MapSpellRoot.transform.localEulerAngles.z, 1);
        Assert.True(map.MapSpellNodeArr[4].FocusObject.activeSelf);
        Click(map.MapSpellUpButton.ButtonObject);
        // Two Ups go from 4 to 0 to 1, turning from 72 to 0 to -72, which the angle reports as
        // 288.
        Click(map.MapSpellUpButton.ButtonObject);
        Assert.Equal(1, map.OnFocusMapSpell);
        Assert.Equal(288f, map.MapSpellRoot.transform.localEulerAngles.z, 1);
        Assert.Equal(new[] { false, true, false, false, false }, On(map.MapSpellNodeArr.Select(n => n.FocusObject)));
        Host.Frame();
        // After a frame, slot 2's world rotation reads zero even though the wheel is turned.
        Assert.Equal(0f, map.MapSpellNodeArr[2].RootObject.transform.eulerAngles.z, 1);

        float y = map.NodeFormulaRoot.transform.localPosition.y;
        // Each Up click toggles the formula root by NodeFormulaRootUpValue (40): the first click
        // raises it and the second returns it.
        Click(map.FormulaUpButton.ButtonObject);
        Assert.Equal(y + 40, map.NodeFormulaRoot.transform.localPosition.y);
        Click(map.FormulaUpButton.ButtonObject);
        Assert.Equal(y, map.NodeFormulaRoot.transform.localPosition.y);

        // Position opens the team; its back hands the top bar's back to GoArea, which first closes the info.
        var pos = Screen<NL2DPositionUI>(mgr, "Card Position UI");
        Click(map.PositionButton.ButtonObject);
        Assert.True(pos.UIObject.activeSelf);
        Click(map.InfoButton.ButtonObject);
        // The first back closes the team screen and leaves the info open. The second back closes
        // the info and keeps the map shown.
        Click(mgr.TopUI.BackButton.ButtonObject);
        Assert.True(map.ShowInfo && !pos.UIObject.activeSelf);
        Click(mgr.TopUI.BackButton.ButtonObject);
        Assert.False(map.ShowInfo || map.InfoObject.activeSelf || !map.UIObject.activeSelf);
        Click(map.AreaButton.ButtonObject);
        Assert.False(map.UIObject.activeSelf);
        Assert.Equal((true, 1, 3), (mgr.WorldAreaUI.UIObject.activeSelf, mgr.WorldAreaUI.AreaID, mgr.WorldAreaUI.TypeID));

        var film = mgr.FilmUI;
        // Each button comes with its expected film node and Alt flag. The node is set to -2 first,
        // so each click must write it.
        foreach (var (button, node, alt) in new[] { (map.TitleFilmButton, -1, false), (map.FilmTestButton[1], 0, false), (map.FilmTestButton[2], 0, true), (map.FilmTestButton[0], -1, false) })
        {
            film.NodeID = -2;
            Click(button.ButtonObject);
            Assert.Equal((1, node, alt, true), (film.MapID, film.NodeID, film.Alt, film.UIObject.activeSelf));
        }
        // The boss button shows the title with the boss node's name, N3.
        Click(map.BossButton.ButtonObject);
        Assert.Equal((true, "N3"), (Playing(map.TitleSet), map.TitleSet.ShowLabel.text));
        Assert.DoesNotContain("Exception", Printed);
    }
}
