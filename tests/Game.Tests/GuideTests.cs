/*
 * Checks how GuideDataInfoInner lays out its step slots and title table and hands them to the
 * Guide controller. It covers two routes: the controller's own first frame, and direct SetData
 * calls. Each test builds the scene objects with Make, then either runs a frame or calls SetData
 * itself. It then compares the controller's arrays by reference with the table's own, so handing
 * over a copy instead of the shared array fails. The table's non-public slot array is read through
 * reflection, because the tests need the very array object the table keeps.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The guide's step table (GuideDataInfoInner) built in code or read back, and handed to the Guide controller.
/// </summary>
public class GuideTests : Scene
{
    /// <summary>
    /// Reads the table's non-public instance field by name; if the field is renamed or made static,
    /// GetField returns null and the GetValue call throws, failing every test that uses it.
    /// </summary>
    static FlagData[] Slots(GuideDataInfoInner inner) =>
        (FlagData[])typeof(GuideDataInfoInner).GetField("FlagDataArr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inner);

    [Fact]
    public void FirstSetDataBuildsTheTableAndHandsItOver()
    {
        var pack = Make<PackData>("data");
        var net = Make<PackNet>("data");
        Make<AudioManager>("base");
        var guide = Make<Guide>("Data Logic Root");
        var inner = guide.GuideData;

        // This single frame runs the controller's setup; the arrays checked below exist only after
        // it.
        Host.Frame();

        var slots = guide.FlagDataArr;
        Assert.Same(Slots(inner), slots);
        Assert.Equal(500, slots.Length);
        // Each slot's index equals both its ID and its setting's ID, e.g. slots[42] has ID 42 and
        // Setting.ID 42, so a step can be looked up by indexing with its ID.
        Assert.All(Enumerable.Range(0, 500), i => Assert.Equal((i, i), (slots[i].ID, slots[i].Setting.ID)));
        Assert.Equal(Enumerable.Range(0, 30), inner.SaveFlagDataArr.Select(f => f.ID));
        // Saved steps are the same objects as the slots they fill, so an edit made through either
        // list shows in both.
        Assert.All(inner.SaveFlagDataArr, f => Assert.Same(f, slots[f.ID]));
        // Slot 30 is the first slot after the 30 saved steps and keeps the default values:
        // StartLevel -1 and no name.
        Assert.Equal((-1, null), (slots[30].Setting.StartLevel, slots[30].Setting.Name));
        Assert.Equal(("执行副本01", 403, 3, 4, 8), (slots[1].Setting.Name, slots[1].Setting.TargetUI,
            slots[1].Setting.UIBindIDArr[7], slots[1].Setting.UIBindStatArr[7], slots[1].Setting.InfoArr.Length));
        Assert.Equal((12, 20, 28, 13), (slots[29].Setting.StartLevel, slots[29].Setting.EndLevel, slots[29].Setting.StartID, slots[29].Setting.TargetUI));

        var titles = guide.TitleDataArr;
        Assert.Same(inner.TitleDataArr, titles);
        Assert.Equal(Enumerable.Range(0, 30), titles.Select(t => t.ID));
        // In each test the expected in-use count is the index of the first title whose Type is -1,
        // here index 9.
        Assert.Equal(new[] { 0, 0, 0, 0, 1, 0, 0, 0, 0, -1 }, titles.Take(10).Select(t => t.Type));
        Assert.StartsWith("\n来，看看你的降世选择吧", titles[4].Info);
        Assert.Equal("Professional(专家)模式——伊拉克", titles[4].Options[3]);
        Assert.Equal(9, guide.OnUseTitleDataNum);

        Assert.Same(pack, guide.PlayerPackData);
        Assert.Same(net, guide.PlayerPackNet);
        // Fixed sizes: 500 guide slots out of 1000 flags, UI flags from 500, set flags from 700,
        // and 30 titles.
        Assert.Equal((1000, 500, 500, 700, 30), (guide.MaxFlagNum, guide.MaxGuideFlagNum, guide.UIFlagStartNum, guide.SetFlagStartNum, guide.MaxTitleDataNum));
    }

    [Fact]
    public void SetDataFromXmlRebuildsTheSlotsFromTheSavedList()
    {
        // The controller already holds its packs and no "data" object is there: they are kept, not looked up.
        var guide = Make<Guide>("Data Logic Root");
        var pack = guide.PlayerPackData = Make<PackData>("packs");
        guide.PlayerPackNet = Make<PackNet>("packs");
        // As read back from XML: two steps out of ID order, one saved with two sub-steps only.
        var late = new FlagData { ID = 7 };
        late.Setting.StartLevel = 3;
        late.Setting.InfoArr = new[] { "a", "b" };
        var early = new FlagData { ID = 2 };
        // MaxGuideFlagNum 10 sizes the slot array; each saved step lands at the index of its ID (7
        // and 2), and the other eight indexes get new default slots.
        var inner = new GuideDataInfoInner { MaxGuideFlagNum = 10, MaxTitleDataNum = 5, SaveFlagDataArr = new[] { late, early } };
        inner.TitleDataArr = new[] { new TitleData { Type = 0 }, new TitleData { Type = 1 }, new TitleData(), new TitleData { Type = 0 }, new TitleData() };

        // A first argument of true takes the read-back path, which the test expects to rebuild the
        // slots from SaveFlagDataArr and pad the sub-step arrays.
        inner.SetData(true, guide);

        var slots = guide.FlagDataArr;
        Assert.Same(Slots(inner), slots);
        Assert.Equal(10, slots.Length);
        Assert.Same(late, slots[7]);
        Assert.Same(early, slots[2]);
        // Filler slots here carry ID 0 rather than their index, unlike the first-frame table, and
        // StartLevel -1.
        Assert.All(new[] { 0, 1, 3, 4, 5, 6, 8, 9 }, i => Assert.Equal((0, -1), (slots[i].ID, slots[i].Setting.StartLevel)));
        // The two saved sub-steps are kept in place and the array is padded with nulls up to 8
        // entries.
        Assert.Equal(new[] { "a", "b", null, null, null, null, null, null }, late.Setting.InfoArr);
        Assert.Equal(8, late.Setting.PosArr.Length);
        Assert.Same(inner.TitleDataArr, guide.TitleDataArr);
        // The count is 2: the title at index 2, built without a Type, ends it, even though index 3
        // has Type 0 again.
        Assert.Equal(2, guide.OnUseTitleDataNum);
        Assert.Same(pack, guide.PlayerPackData);
    }

    [Fact]
    public void LaterSetDataRebuildsWithoutRunningTheSetupAgain()
    {
        Make("data", typeof(PackData), typeof(PackNet));
        var guide = Make<Guide>("Data Logic Root");
        var inner = new GuideDataInfoInner();
        inner.SetData(false, guide);
        var first = guide.FlagDataArr;
        inner.SaveFlagDataArr[1].Setting.Name = "edited";
        inner.TitleDataArr[3].Type = -1;

        // A second call with the same table is expected to build a new slot array from the edited
        // saved list rather than rerun the default setup, so the edited name survives.
        inner.SetData(false, guide);

        Assert.NotSame(first, guide.FlagDataArr);
        Assert.Equal("edited", guide.FlagDataArr[1].Setting.Name);
        // Slot 30 is now a filler with ID 0, where the first-frame table had ID 30.
        Assert.Equal(0, guide.FlagDataArr[30].ID);
        // The count is now 3, because the title at index 3 was set to -1 before the second call.
        Assert.Equal(3, guide.OnUseTitleDataNum);
    }
}
