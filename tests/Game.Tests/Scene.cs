using System;
using System.IO;
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper that lays a fresh scene for each test: the stand-in engine reset, the stand-in server started
/// over a copy of its files, and console output captured.
/// </summary>
public abstract class Scene : IDisposable
{
    protected readonly StubServer Server;
    protected readonly string Root;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Scene()
    {
        Host.Reset();
        ResManager.Inst = null;
        Root = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        CopyDir(Path.Combine(AppContext.BaseDirectory, "files"), Root);
        Application.persistentDataPath = Path.Combine(Root, "prefs");
        Application.dataPath = Path.Combine(Root, "Data");
        PlayerPrefs.Reload();
        Server = new StubServer(Root);
        Console.SetOut(output);
    }

    /// <summary>What the game printed so far.</summary>
    protected string Printed => output.ToString();

    /// <summary>Makes (or finds) the object at a path like "A/B/C", adding the named components to its last part.</summary>
    public static GameObject Make(string path, params Type[] components)
    {
        GameObject obj = null;
        foreach (string part in path.Split('/'))
        {
            var child = obj == null ? GameObject.Find(part) : obj.transform.Find(part)?.gameObject;
            if (child == null)
            {
                child = new GameObject(part);
                if (obj != null) child.transform.parent = obj.transform;
            }
            obj = child;
        }
        foreach (var type in components) if (obj.GetComponent(type) == null) obj.AddComponent(type);
        return obj;
    }

    public static T Make<T>(string path) where T : Component => (T)Make(path, typeof(T)).GetComponent(typeof(T));

    /// <summary>Writes a file under the server's update folder.</summary>
    protected void WriteUpdateFile(string name, string text) => File.WriteAllText(Path.Combine(Root, "update", name), text);

    /// <summary>Presses a button as NGUI does: its listener's onClick with its GameObject.</summary>
    public static void Click(GameObject button) => UIEventListener.Get(button).onClick?.Invoke(button);

    /// <summary>Runs frames until the condition holds; fails the test when it never does.</summary>
    protected static void RunUntil(Func<bool> done, int frames = 2000) => Assert.True(Host.RunUntil(done, frames), "condition not reached");

    static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (var d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Server.Dispose();
        Host.Reset();
        try { Directory.Delete(Root, true); } catch (IOException) { }
    }
}
