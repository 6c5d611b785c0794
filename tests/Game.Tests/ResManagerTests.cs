/*
 * Tests ResManager's version check, news fetch, asset-bundle loading and JSON conversion against
 * files served from the test server's update folder. MakeRes puts a new manager on 'ResMgr' and
 * points it at the server URLs. The manager then starts its own work, and each test runs frames
 * until a status field reaches the value it waits for. Tests that need different server data
 * rewrite the files with WriteUpdateFile before the manager is made.
 */
using System.IO;
using LitJson;
using UnityEngine;
using Xunit;

public class ResManagerTests : Scene
{
    ResManager MakeRes(bool useAsset, ResUseSet set = null)
    {
        var res = Make<ResManager>("ResMgr");
        res.WWWURL = Server.UpdateUrl;
        res.NewsURL = Server.UpdateUrl + "news.txt";
        res.UseAsset = useAsset;
        // A null set turns on no bundles.
        res.ResSet = set ?? new ResUseSet();
        return res;
    }

    [Fact]
    public void EqualVersionLoadsOnAndReadsTheNews()
    {
        var res = MakeRes(true);
        // Before any frame has run, the status reads 'not inited'.
        Assert.Equal("not inited", res.GetStat());
        RunUntil(() => res.AssetLoaded);
        Assert.Equal("ok", res.GetStat());
        Assert.Equal(1f, res.GetProcess());
        Assert.False(res.ToUpdate);
        // e_1 is at version 5 in the shipped version file; the bundle test expects the same number
        // in the bundle's URL.
        Assert.Equal(5, res.AssetVersionDict["e_1"]);
        Assert.StartsWith("Welcome back", res.NewsStr);
    }

    [Fact]
    public void NewerVersionAsksForTheUpdateAndTakesTheNewsRows()
    {
        // Version 1002 with a news row pointing to another file, a notice row, and e_1 at version
        // 7; each row is expected in its own field.
        WriteUpdateFile("version.txt", "[[\"ver\",1002,\"http://127.0.0.1/down/\"],[\"news\",0,\"" + Server.UpdateUrl + "other.txt\"],[\"notice\",0,\"n.php\"],[\"e_1\",7]]");
        WriteUpdateFile("other.txt", "other news");
        var res = MakeRes(true);
        RunUntil(() => res.VersionStat == 3);
        // One frame after the state reaches 3 is needed before the news text is checked.
        Host.Frame();
        Assert.True(res.ToUpdate);
        Assert.Equal("http://127.0.0.1/down/", res.VersionURL);
        Assert.Equal(1002, res.NewVersionID);
        Assert.Equal("有更新版本", res.stat);
        Assert.Equal("n.php", res.NoticeWebURL);
        Assert.Equal("other news", res.NewsStr);
        Assert.Equal(7, res.AssetVersionDict["e_1"]);
        // With an update pending, no assets are loaded.
        Assert.False(res.AssetLoaded);
    }

    /// <summary>
    /// A missing file gives -2, text that is not JSON gives -3, and JSON that is not the expected
    /// array gives -4; the status shows the code after a fixed prefix.
    /// </summary>
    [Theory]
    [InlineData(null, -2)]
    [InlineData("not json", -3)]
    [InlineData("{\"ver\":1}", -4)]
    public void BadVersionFileEndsWithItsCode(string text, int code)
    {
        if (text == null) File.Delete(Path.Combine(Root, "update", "version.txt"));
        else WriteUpdateFile("version.txt", text);
        var res = MakeRes(true);
        RunUntil(() => res.stat.StartsWith("错误"));
        Assert.Equal(code, res.VersionStat);
        Assert.Equal("错误代码：" + code, res.stat);
        Assert.False(res.AssetLoaded);
    }

    [Fact]
    public void BundlesAreFetchedFiledByTypeShownAndUnloaded()
    {
        // A bundle that fails (e_2 is not on the server) stops the load before its objects are made.
        var res = MakeRes(true, new ResUseSet { b_1 = true, i_1 = true, a_1 = true, e_1 = true, e_2 = true });
        res.ShowStat = false;
        // With ShowStat off, the status stays 'not inited' even after the failure, and the
        // server's 404 appears in the console.
        RunUntil(() => res.AssetStat == -1 && Printed.Contains("404"));
        Host.Frame();
        Assert.Equal("not inited", res.GetStat());
        Assert.False(res.AssetLoaded || res.AssetDict.ContainsKey("e_2"));
        res.ResSet.e_2 = false;
        // PrepareAsset can be started again by hand once the failing bundle is switched off.
        res.StartCoroutine(res.PrepareAsset());
        RunUntil(() => res.AssetLoaded);
        Assert.Contains("load asset : " + Server.UpdateUrl + "asset/e_1.assetbundle?ver=5", Printed);
        var effect = res.GetTypeAsset(GameAssetType.ASSET_EFFECT, "Wbullet_1") as GameObject;
        Assert.Equal("Wbullet_1", effect.name);
        Assert.Null(res.GetTypeAsset(GameAssetType.ASSET_EFFECT, "nothing"));
        // Assets are filed by type, so the right name under the wrong type finds nothing.
        Assert.Null(res.GetTypeAsset(GameAssetType.ASSET_CARD, "Wbullet_1"));
        Assert.Null(GameObject.Find("Info"));

        // The shown objects are made only now; Info did not exist before this call.
        res.ShowObj(true);
        Assert.True(GameObject.Find("Info").activeSelf);
        Assert.NotNull(GameObject.Find("base"));
        Assert.NotNull(GameObject.Find("Audio"));
        // Unload empties the dictionary and clears AssetLoaded, so lookups return null until
        // PrepareAsset runs again.
        res.Unload();
        Assert.Empty(res.AssetDict);
        Assert.Null(res.GetTypeAsset(GameAssetType.ASSET_EFFECT, "Wbullet_1"));
        Assert.False(res.AssetLoaded);
        // Unloaded bundles can be loaded again.
        res.StartCoroutine(res.PrepareAsset());
        RunUntil(() => res.AssetLoaded);
        Assert.NotNull(res.GetTypeAsset(GameAssetType.ASSET_EFFECT, "Wbullet_1"));
    }

    [Fact]
    public void JsonArraysBecomeNestedArrays()
    {
        // 12345678901 is out of int range, yet it is expected back as an int; 2.5 comes back as a
        // float, and nested JSON arrays become nested Arrays.
        var arr = ResManager.ProcessJsonToArray(JsonMapper.ToObject("[1, 12345678901, 2.5, \"a\", [3, [\"b\"]]]"));
        Assert.Equal(1, arr[0]);
        Assert.IsType<int>(arr[1]);
        Assert.Equal(2.5f, arr[2]);
        Assert.Equal("a", arr[3]);
        var inner = (UnityScript.Lang.Array)arr[4];
        Assert.Equal(3, inner[0]);
        Assert.Equal("b", ((UnityScript.Lang.Array)inner[1])[0]);
        // A JSON object is not converted: the result is null.
        Assert.Null(ResManager.ProcessJsonToArray(JsonMapper.ToObject("{}")));
    }

    [Fact]
    public void AssetLoadCheckPrintsWhenTheEffectIsMissing()
    {
        // The check component prints its marker when the effect it looks for is not loaded.
        Make<test>("Check");
        Host.Frame();
        Assert.Contains("lala", Printed);
    }
}
