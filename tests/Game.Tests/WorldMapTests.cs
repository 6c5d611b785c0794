using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;
using Map = NL2DWorldMapUI;

/// <summary>The world map screen: its map state from the save, the fight and story requests, the sigil replay, the wheel and panels.</summary>
public class WorldMapTests : Scene
{
    const string P = "World Map UI/Map Panel/";
    NL2DBaseUIManager mgr;
    PackData data;
    Map map;
    readonly Dictionary<int, Texture2D> sigil = new[] { 1, 2, 3, 101 }.ToDictionary(i => i, i => new Texture2D(1, 1) { name = "sigil " + i });
    readonly Texture2D typePic = new Texture2D(1, 1) { name = "type 101" };
    readonly Texture2D[] obj = Enumerable.Range(0, 4).Select(i => new Texture2D(1, 1) { name = "obj " + i }).ToArray();
    readonly Texture2D area = new Texture2D(1, 1) { name = "area 1" }, oldBack = new Texture2D(1, 1) { name = "old back" };

    static NodeContent Node(string name, int type, int fade, int failure, params int[] sigils) =>
        new NodeContent { Name = name, Describe = name + " text", TypeID = type, PicID = 0, FadeType = fade, FailureType = failure, Action = 5, SigilID = sigils };

    static Map.MapEffectSet Effect(string path) => new Map.MapEffectSet { RootObject = Make(P + path), LastTime = 0.1f };

    /// <summary>
    /// Lays the screen with three node buttons, the wheel, eight sigil slots, two formula rows, the panels and effects,
    /// the map tables (map 1: four nodes from node 1; map 2: three nodes from node 2) and alice's save from the seed.
    /// </summary>
    void Lay(int mapId = 1)
    {
        mgr = ScreenTests.Manager(Server.GameUrl);
        core.PrintInfo = true;
        mgr.EffectObjectArr = Enumerable.Range(0, 3).Select(i => new GameObject("Screen Effect " + i)).ToArray();
        data = Make<PackData>("data");
        mgr.PlayerPackData = data;
        mgr.PlayerNet.PersonDataArr = Seed("record");
        mgr.PlayerNet.SaveArr = Seed("save");
        data.BattleCardPackArr = new Array(null, new Array(7));
        data.Leadership = 30;
        data.CommonLeadership = 50;
        data.MapObjPicArr = obj;
        data.MapBossPicTypeNum = 4;
        data.MapBossPicArr = Enumerable.Range(0, 4).Select(i => new Texture2D(1, 1) { name = "boss " + i }).ToArray();
        data.MapPicArr = new Texture2D[] { null, new Texture2D(1, 1) { name = "map 1" } };
        var formula = new MapFormula { ID = 2, Name = "Fire", Describe = "1 and 2 make 3", SigilID = new[] { 1, 2 }, TargetID = 3, Level = 9 };
        data.MapInfoManager = new StoryMapSet
        {
            SigilDataArr = sigil.Select(s => new SigilData { ID = s.Key, Pic = s.Value, TypePic = s.Key > 100 ? typePic : null }).ToArray(),
            MapInfoArr = new[] {
                new MapInfoContent { ID = 1, TypeID = 3, AreaID = 1, Name = "Cave", Describe = "A cave", Level = 4, MaxID = 4, StartID = 1, Action = 10,
                    StartMaxStep = 9, StartFinalStep = 7, StartFinalLevel = 1, StartRewardType = 0, StartRewardLevel = 2,
                    Formula = new MapFormula { EleNum = 1, EleList = new[] { formula } },
                    NodeContentArr = new[] { Node("N0", 0, 0, 2, 1), Node("N1", 0, 1, 0, 1, 101), Node("N2", -1, 0, 2, 2, 3), Node("N3", 0, 1, 1) } },
                new MapInfoContent { ID = 2, TypeID = 3, MaxID = 3, StartID = 2, Name = "Lake", NodeContentArr = new[] { Node("L0", 0, 0, 0), Node("L1", 0, 0, 0), Node("L2", 0, 0, 0) } } },
        };
        InfoText.GetInfo().INFOTEXT_MAP_NAME_MAPLV = "Map LV ";
        InfoText.GetInfo().INFOTEXT_MAP_NAME_NODEBOSSADD = " (boss)";
        InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP = "leadership too low";
        InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_BATTLEEMPTY = "no team";
        ScreenTests.Screen<NL2DInfoUI>(mgr, "Info UI", "Info Panel/Info Label");
        foreach (var name in new[] { "World Area UI", "Reward UI", "Waiting UI", "Film UI" }) Make(name);
        mgr.WorldAreaUI = Make<NL2DWorldAreaUI>("Data Logic Root");
        mgr.RewardUI = Make<NL2DRewardUI>("Data Logic Root");
        mgr.WaitingUI = Make<NL2DWaitingUI>("Data Logic Root");
        mgr.FilmUI = Make<NL2DFilmUI>("Data Logic Root");

        var paths = new List<string> { "Sigil Info/Del Btn", "Spell/Up Btn", "Spell/Down Btn", "Formula/Up Btn", "Film/Title Btn", "Info/More/Back Btn" };
        paths.AddRange(new[] { "Name", "Level", "Info", "Step", "Final Step", "Final LV", "Reward LV", "Score", "Action" }.Select(n => "Content/" + n + " Label"));
        paths.AddRange(new[] { "Name Label", "Info Label", "Head Tex", "Fight Btn", "Sweep Btn", "Reset Btn", "Position Btn", "Area Btn", "Info Btn", "Boss Btn", "Gold Btn", "Buff Btn" }.Select(n => "Fight/" + n));
        paths.AddRange(new[] { "Back Btn", "Fight Btn", "Skip Btn", "More Btn" }.Select(n => "Info/" + n));
        paths.Add("Content/Back Tex");
        for (int j = 0; j < 3; j++)
        {
            string n = "Node/Node Btn 0" + j + "/";
            paths.AddRange(new[] { "Normal Tex", "Back Tex", "Click Tex", "Head Tex", "Name Label", "Sigil A Tex", "Sigil B Tex", "Effect/Effect 00", "Effect/Effect 01" }.Select(s => n + s));
            paths.AddRange(Enumerable.Range(0, 3).Select(k => n + "Focus/Focus Tex/Focus Tex 0" + k));
            paths.AddRange(Enumerable.Range(0, 2).SelectMany(k => new[] { n + "Type/Type 0" + k + "/Show 00", n + "Type/Type 0" + k + "/Show 01" }));
            paths.Add("Node/Stat 0" + j + "/Pass");
        }
        for (int i = 0; i < 5; i++) paths.AddRange(new[] { "Sigil Tex", "LV Label", "Focus", "Add Effect", "Sub Effect" }.Select(s => "Spell/Wheel/Node 0" + i + "/" + s));
        for (int i = 0; i < 3; i++) paths.Add("Film/Film Btn 0" + i);
        map = ScreenTests.Screen<Map>(mgr, "World Map UI", paths.Select(p => "Map Panel/" + p).ToArray());
        map.NodeButtonNumMax = map.NodeShowNum = 3;
        (map.NodeFocusNum, map.NodeEffectNum, map.NodeTypeNum, map.FilmTestNodeNum) = (3, 2, 2, 1);
        map.NodeSigilStartEffectTime = map.NodeSigilPreEffectTime = map.NodeSigilEndEffectTime = map.NodeSigilWaitEffectTime = 0.2f;
        map.MapSpellNodeEffectTime = 0.2f;
        map.NodeFormulaRootUpValue = 40;
        map.NodeSigilList = Enumerable.Range(0, 8).Select(i => Make(P + "Sigil/Sigil 0" + i)).ToArray();
        foreach (var s in map.NodeSigilList) { Make(P + "Sigil/" + s.name + "/Front Tex", typeof(UITexture)); Make(P + "Sigil/" + s.name + "/Back Tex", typeof(UITexture)); }
        map.NodeSigilStartEffect = map.NodeSigilList.Select(s => Make(P + "Sigil/" + s.name + "/Start")).ToArray();
        map.NodeSigilPreEffect = map.NodeSigilList.Select(s => Make(P + "Sigil/" + s.name + "/Pre")).ToArray();
        map.NodeSigilEndEffect = map.NodeSigilList.Select(s => Make(P + "Sigil/" + s.name + "/End")).ToArray();
        map.MapFateStatRotation = Enumerable.Range(0, 3).Select(i => Make(P + "Fate/Rotation " + i)).ToArray();
        map.MapFateBossObject = Make(P + "Fate/Boss");
        map.MapRewardTypeObject = Enumerable.Range(0, 2).Select(i => Make(P + "Reward/Type " + i)).ToArray();
        map.BuffLightObject = Make(P + "Fight/Buff Btn/Light");
        map.ObjTexList = obj;
        map.MapAreaPicArr = new[] { null, area };
        map.OldBackTex = oldBack;
        map.MapStar = new MapStarUI { StarObject = Enumerable.Range(0, 3).Select(i => Make(P + "Star/Star " + i)).ToArray() };
        map.NodeFormulaList = Enumerable.Range(0, 2).Select(i =>
        {
            string f = P + "Formula/Row " + i + "/";
            return new Map.NodeFormulaUI
            {
                RootObject = Make(f), NameLabel = Make<UILabel>(f + "Name"), InfoLabel = Make<UILabel>(f + "Info"), StatLabel = Make<UILabel>(f + "Stat"),
                ContentLabel = Make<UILabel>(f + "Content"), TargetTex = Make<UITexture>(f + "Target"), TargetFadeTex = Make<UITexture>(f + "Fade"),
                SigilTexList = Enumerable.Range(0, 4).Select(k => Make<UITexture>(f + "Sigil " + k)).ToArray(),
                SigilBackList = Enumerable.Range(0, 4).Select(k => Make<UITexture>(f + "Sigil Back " + k)).ToArray(),
            };
        }).ToArray();
        map.MapEffectArr = Enumerable.Range(0, 10).Select(i => Effect("Effect/Map " + i)).ToArray();
        map.SigilMapEffectArr = new[] { Effect("Effect/Sigil 0"), Effect("Effect/Sigil 1") };
        (map.TitleSet, map.GoldSet, map.BuffSet, map.SigilInfoSet) = (Effect("Title"), Effect("Gold"), Effect("Buff"), Effect("Sigil Info"));
        map.TitleSet.ShowLabel = Make<UILabel>(P + "Title/Name");
        (map.MapID, map.AreaID) = (mapId, 1);
        Host.Frame();
        map.ShowUI(true);
    }

    Array Seed(string key) => ResManager.ProcessJsonToArray(JsonMapper.ToObject(Server.Player("alice")[key].ToJsonString()));
    T Find<T>(string path) where T : Component => (T)GameObject.Find(P + path).GetComponent(typeof(T));
    string Text(string path) => Find<UILabel>(path + " Label").text;
    Texture Pic(UITexture tex) => tex.gameObject.activeSelf ? tex.mainTexture : null;
    bool Playing(Map.MapEffectSet set) => set.RootObject.activeSelf;
    /// <summary>The requests sent so far, as "cmd param" (e.g. "6 [3,1,0,1]").</summary>
    List<string> Sent() => Printed.Split('\n').Where(l => l.StartsWith("request : ")).Select(l =>
    {
        var q = System.Web.HttpUtility.ParseQueryString(new Uri(l.Substring(10).Trim()).Query);
        return q["cmd"] + " " + q["param"];
    }).ToList();
    void NoSave() { var stat = (Array)mgr.PlayerNet.SaveArr[0]; stat[3] = stat[4] = -1; }

    [Fact]
    public void FreshDataShowsTheSavedRunOrTheMapStart()
    {
        Lay();
        data.MapRecordArr = new Array(new Array(1, 2));
        Assert.True(map.FreshData());
        // The save (map 1, node 1 cleared): its values, the current node 2 and the buttons from it.
        Assert.True(map.OnMapSaveActive);
        Assert.Equal(2, map.NowNodeID);
        Assert.Equal(("3 / 9", "5", "LV 2", "LV 3", "120"), (Text("Content/Step"), Text("Content/Final Step"), Text("Content/Final LV"), Text("Content/Reward LV"), Text("Content/Score")));
        Assert.Equal(("Cave", "A cave", "Map LV 4", "5"), (Text("Content/Name"), Text("Content/Info"), Text("Content/Level"), Text("Content/Action")));
        Assert.Equal(("N2", "N2 text"), (Text("Fight/Name"), Text("Fight/Info")));
        Assert.Equal("map 1", map.MapBackTex.mainTexture.name);
        Assert.True(map.ResetButton.Button.isEnabled);
        Assert.Equal(new[] { false, true }, map.MapRewardTypeObject.Select(o => o.activeSelf));
        Assert.Equal(new[] { true, true, false }, map.MapStar.StarObject.Select(o => o.activeSelf));
        var b = map.NodeButtonList;
        Assert.Equal(("(3 / 4)  N2", "(4 / 4)  N3 (boss)"), (b[0].NameLabel.text, b[1].NameLabel.text));
        Assert.False(b[2].ButtonObject.activeSelf);
        Assert.Equal(new[] { true, true, false }, map.NodeStatList.Select(s => s.PassObject.activeSelf));
        Assert.Equal((obj[0], obj[2]), (b[0].BackTex.mainTexture, b[1].BackTex.mainTexture));
        Assert.Equal((area, area), (Pic(b[0].NormalTex), Pic(b[1].ClickTex)));
        Assert.False(b[0].ClickTex.gameObject.activeSelf || b[1].NormalTex.gameObject.activeSelf);
        Assert.Equal((sigil[2], sigil[3], null), (Pic(map.NodeSigilAList[0]), Pic(map.NodeSigilBList[0]), Pic(map.NodeSigilAList[1])));
        // Node 2 fades with the boss block (1), its failure type 2 shown as 1; node 3 with the fate state (1).
        var info = map.NodeInfUI;
        Assert.True(info[0].NodeTypeObject[0].activeSelf && info[0].NodeTypeFadeObject[0].activeSelf && info[0].NodeEffectObject[0].activeSelf);
        Assert.Equal(new[] { false, true, false }, info[0].NodeFocusObject.Select(o => o.activeSelf));
        Assert.True(info[1].NodeTypeObject[1].activeSelf && info[1].NodeEffectObject[1].activeSelf);
        Assert.True(map.MapFateBossObject.activeSelf);
        // The queue (1, 2, 3) in the slots; the wheel's slots (1 LV 2, 2 LV 1) light two markers.
        Assert.Equal(new[] { true, true, true, false }, map.NodeSigilList.Take(4).Select(o => o.activeSelf));
        Assert.Equal(sigil[3], map.NodeSigilListFront[2].mainTexture);
        Assert.Equal(("LV 2", "LV 1", ""), (map.MapSpellNodeArr[0].LevelLabel.text, map.MapSpellNodeArr[2].LevelLabel.text, map.MapSpellNodeArr[1].LevelLabel.text));
        Assert.Equal((sigil[1], null), (Pic(map.MapSpellNodeArr[0].SigilTex), Pic(map.MapSpellNodeArr[1].SigilTex)));
        Assert.Equal(new[] { true, true, false }, map.MapFateStatRotation.Select(o => o.activeSelf));
        Assert.Equal(new[] { true, false, false, false, false }, map.MapSpellNodeArr.Select(n => n.FocusObject.activeSelf));
        // The formula row: its sigils, its count in the save (4), its target faded below level 9 (alice is 5).
        var row = map.NodeFormulaList[0];
        Assert.Equal(("Fire", "4", "LV 9"), (row.NameLabel.text, row.StatLabel.text, row.ContentLabel.text));
        Assert.Equal((sigil[1], sigil[2], null), (Pic(row.SigilTexList[0]), Pic(row.SigilTexList[1]), Pic(row.SigilTexList[2])));
        Assert.Equal((null, sigil[3]), (Pic(row.TargetTex), Pic(row.TargetFadeTex)));
        Assert.False(map.NodeFormulaList[1].RootObject.activeSelf);

        // Circling nodes: the third button wraps to node 0, with its type-1 picture as no boss.
        map.UseNodeCircle = true;
        map.FreshData();
        Assert.Equal(("(1 / 4)  N0", "(4 / 4)  N3"), (b[2].NameLabel.text, b[1].NameLabel.text));
        Assert.Equal(sigil[1], Pic(map.NodeSigilAList[2]));

        // No save: the map's start values at node 1, its stamina without the map's cost; at node 0 with it.
        NoSave();
        map.UseNodeCircle = false;
        Assert.True(map.FreshData());
        Assert.False(map.OnMapSaveActive || map.ResetButton.Button.isEnabled || map.MapFateBossObject.activeSelf);
        Assert.Equal(1, map.NowNodeID);
        Assert.Equal(("0 / 9", "7", "LV 1", "LV 2", "0", "5"), (Text("Content/Step"), Text("Content/Final Step"), Text("Content/Final LV"), Text("Content/Reward LV"), Text("Content/Score"), Text("Content/Action")));
        Assert.Equal(("N1", "(2 / 4)  N1"), (Text("Fight/Name"), b[0].NameLabel.text));
        Assert.Equal((sigil[1], typePic), (Pic(map.NodeSigilAList[0]), Pic(map.NodeSigilBList[0])));
        Assert.False(info[0].NodeEffectObject[1].activeSelf);
        Assert.Equal("", map.MapSpellNodeArr[0].LevelLabel.text);
        Assert.Equal("0", row.StatLabel.text);
        map.MapInfoData.StartID = 0;
        map.FreshData();
        Assert.Equal("15", Text("Content/Action"));

        // A refused Story action changes nothing.
        mgr.PlayerNet.OnRequest = true;
        map.MapInfoData.StartID = 2;
        Assert.False(map.FreshData());
        Assert.Equal(0, map.NowNodeID);
        Assert.Equal("N0", Text("Fight/Name"));
        Assert.DoesNotContain("Exception", Printed);
    }

    [Fact]
    public void ASaveOnAnotherMapStartsThisMapAtItsStartNode()
    {
        Lay(2);
        Assert.True(map.FreshData());
        Assert.False(map.OnMapSaveActive);
        Assert.Equal(2, map.NowNodeID);
        Assert.Equal("L2", Text("Fight/Name"));
        Assert.Equal(oldBack, map.MapBackTex.mainTexture);
    }

    [Fact]
    public void FightSweepAndResetSendTheirStoryCommands()
    {
        Lay();
        map.FreshData();
        data.Leadership = 60;
        Click(map.FightButton.ButtonObject);
        Assert.Equal("leadership too low", mgr.InfoUI.InfoLabel.text);
        data.Leadership = 30;
        data.BattleCardPackArr = new Array(null, null);
        Click(map.SweepButton.ButtonObject);
        Assert.Equal("no team", mgr.InfoUI.InfoLabel.text);
        Assert.Empty(Sent());

        // No star yet: the film is forced. The server moves the run one node on.
        data.BattleCardPackArr = new Array(null, new Array(7));
        Click(map.FightButton.ButtonObject);
        RunUntil(() => mgr.PlayerNet.SaveCmdStat != null);
        Assert.Equal((1, 2, -1), (mgr.OnBattleMapID, mgr.OnBattleNodeID, mgr.OnBattleMapType));
        Assert.Equal("6 [3,1,0,1]", Sent().Last());
        Assert.Equal(2, (int)Server.Player("alice")["save"][0][2]);
        Assert.Equal(2, (int)((Array)mgr.PlayerNet.SaveArr[0])[2]);
        data.MapRecordArr = new Array(new Array(1, 1));
        Click(map.InfoFightButton.ButtonObject);
        RunUntil(() => !mgr.PlayerNet.OnRequest);
        Assert.Equal("6 [3,1,0,0]", Sent().Last());
        mgr.GuideUI.SetAlwaysShowFilm = 1;
        Click(map.FightButton.ButtonObject);
        RunUntil(() => !mgr.PlayerNet.OnRequest);
        Assert.Equal("6 [3,1,0,1]", Sent().Last());

        // The sweep: the wipe reward of the map, the waiting screen closed.
        Click(map.SweepButton.ButtonObject);
        RunUntil(() => mgr.RewardUI.UIObject.activeSelf);
        Assert.Equal(("6 [3,1,1,0]", 1, -1), (Sent().Last(), mgr.RewardUI.MapID, mgr.OnBattleNodeID));
        Assert.False(mgr.WaitingUI.UIObject.activeSelf || mgr.PlayerNet.OnRequest);

        // The reset: node -1, effect 5, and the map back on its start.
        map.FreshData();
        Click(map.ResetButton.ButtonObject);
        RunUntil(() => Playing(map.MapEffectArr[5]));
        Assert.Equal("6 [-1,1,0,0]", Sent().Last());
        Assert.False(map.OnMapSaveActive);
        Assert.Equal(("N1", "7"), (Text("Fight/Name"), Text("Content/Final Step")));
        Assert.NotNull(GameObject.Find("Data Logic Root/Screen Effect 2(Clone)"));
        int sent = Sent().Count;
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
        map.OpenNowInfo(null);
        Click(map.InfoSkipButton.ButtonObject);
        RunUntil(() => !map.ShowInfo);
        Assert.Equal("35 [0,50,0]", Sent().Last());
        Assert.Equal((3, "N3"), (map.NowNodeID, Text("Fight/Name")));
        Assert.NotNull(GameObject.Find("Data Logic Root/Screen Effect 1(Clone)"));
        Assert.DoesNotContain(map.MapEffectArr, Playing);

        // Outcome 5 counts node condition 5: its map effect plays, with effect 9 (a node passed).
        map.ActiveStory(0, 5, 0);
        RunUntil(() => Playing(map.MapEffectArr[9]));
        Assert.Equal(new[] { 5, 9 }, Enumerable.Range(0, 10).Where(i => Playing(map.MapEffectArr[i])));

        // Deleting: only slots 0..7; the server's fade of slot 1 is replayed, the fight buttons off meanwhile.
        map.OnChooseSigilID = 8;
        Click(map.DelSigilButton.ButtonObject);
        Host.Frame();
        Assert.Equal(2, Sent().Count);
        map.OnChooseSigilID = 1;
        Click(map.DelSigilButton.ButtonObject);
        RunUntil(() => map.NodeSigilPreEffect[1].activeSelf);
        Assert.Equal(("35 [4,1,0]", -1), (Sent().Last(), map.OnChooseSigilID));
        Host.Frame();
        Assert.False(map.FightButton.Button.isEnabled);
        RunUntil(() => !map.OnShowSigilEffect);
        Host.Frame();
        Assert.True(map.FightButton.Button.isEnabled);
        Assert.Equal((sigil[1], sigil[3]), (map.NodeSigilListFront[0].mainTexture, map.NodeSigilListFront[1].mainTexture));
        Assert.False(map.NodeSigilList[2].activeSelf);

        // A refusal (-1: no sigil in slot 7) changes nothing.
        map.OpenNowInfo(null);
        map.OnChooseSigilID = 7;
        Click(map.DelSigilButton.ButtonObject);
        RunUntil(() => !mgr.PlayerNet.OnRequest);
        Host.Frame();
        Assert.Equal("35 [4,7,0]", Sent().Last());
        Assert.True(map.ShowInfo && map.OnChooseSigilID == 7 && map.NodeSigilList[1].activeSelf);
        Assert.DoesNotContain("Exception", Printed);
    }

    [Fact]
    public void SigilReplayAddsFadesRemovesAndClearsInTurn()
    {
        Lay();
        map.FreshData();
        // A save on another map replays nothing.
        map.MapID = 2;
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
        Assert.DoesNotContain("Exception", Printed);
    }

    class TeamScreen : NL2DBaseUI
    {
        public NL2DBaseUI BackUI;
        public NL2DButtonUI.ButtonFunc BackFunc;
        public bool Shown;
        public override void SetData(bool change, NL2DBaseUI backui, NL2DButtonUI.ButtonFunc backfunc) => (BackUI, BackFunc) = (backui, backfunc);
        public override void ShowUI(bool active) => Shown = active;
    }

    [Fact]
    public void WheelFormulaPanelTeamAreaAndFilmButtons()
    {
        Lay();
        map.FreshData();
        Click(map.MapSpellDownButton.ButtonObject);
        Assert.Equal((4, 7), (map.OnFocusMapSpell, map.TmpUIStat));
        Assert.Equal(72f, map.MapSpellRoot.transform.localEulerAngles.z, 1);
        Assert.True(map.MapSpellNodeArr[4].FocusObject.activeSelf);
        Click(map.MapSpellUpButton.ButtonObject);
        Click(map.MapSpellUpButton.ButtonObject);
        Assert.Equal(1, map.OnFocusMapSpell);
        Assert.Equal(288f, map.MapSpellRoot.transform.localEulerAngles.z, 1);
        Assert.Equal(new[] { false, true, false, false, false }, map.MapSpellNodeArr.Select(n => n.FocusObject.activeSelf));
        Host.Frame();
        Assert.Equal(0f, map.MapSpellNodeArr[2].RootObject.transform.eulerAngles.z, 1);

        float y = map.NodeFormulaRoot.transform.localPosition.y;
        Click(map.FormulaUpButton.ButtonObject);
        Assert.Equal(y + 40, map.NodeFormulaRoot.transform.localPosition.y);
        Click(map.FormulaUpButton.ButtonObject);
        Assert.Equal(y, map.NodeFormulaRoot.transform.localPosition.y);

        var team = Make<TeamScreen>("Data Logic Root");
        mgr.PositionUI = team;
        Click(map.PositionButton.ButtonObject);
        Assert.True(team.Shown);
        Assert.Same(map, team.BackUI);
        Click(map.InfoButton.ButtonObject);
        team.BackFunc(null);
        Assert.False(map.ShowInfo || map.InfoObject.activeSelf);
        Assert.True(map.UIObject.activeSelf);
        Click(map.AreaButton.ButtonObject);
        Assert.False(map.UIObject.activeSelf);
        Assert.Equal((true, 1, 3), (mgr.WorldAreaUI.UIObject.activeSelf, mgr.WorldAreaUI.AreaID, mgr.WorldAreaUI.TypeID));

        var film = mgr.FilmUI;
        foreach (var (button, node, alt) in new[] { (map.TitleFilmButton, -1, false), (map.FilmTestButton[1], 0, false), (map.FilmTestButton[2], 0, true), (map.FilmTestButton[0], -1, false) })
        {
            film.NodeID = -2;
            Click(button.ButtonObject);
            Assert.Equal((1, node, alt, true), (film.MapID, film.NodeID, film.Alt, film.UIObject.activeSelf));
        }
        Click(map.BossButton.ButtonObject);
        Assert.True(Playing(map.TitleSet));
        Assert.Equal("N3", map.TitleSet.ShowLabel.text);
        Assert.DoesNotContain("Exception", Printed);
    }
}
