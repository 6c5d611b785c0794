// Stand-in for the Unity player's services: Application, Screen, Resources (no art ships, so it finds nothing),
// PlayerPrefs (kept in a file across runs), WWW (a real HTTP GET) and AssetBundle (the downloaded file read as a
// list of asset names, each loading as a blank GameObject of that name), plus the plain asset and audio types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Application
    {
        public static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "Data");
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "card-game");
        public static string loadedLevelName = string.Empty;
        /// <summary>
        /// Only logs the address, where Unity opens it in a browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        /// <summary>
        /// Only logs and sets the host's quit flag, where Unity closes the player.
        /// </summary>
        public static void Quit() { Debug.Log("Quit"); Host.Quit = true; }
        /// <summary>No scene ships: the level switch drops every root not kept with DontDestroyOnLoad, and is done.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            Debug.Log("LoadLevelAsync: " + name);
            loadedLevelName = name;
            foreach (var g in Host.objects.Where(g => g.transform.parent == null && !g.keptOnLoad)) Object.Destroy(g);
            return new AsyncOperation();
        }
    }

    public static class Screen
    {
        public static int width = 480, height = 854;
        /// <summary>
        /// Ignores fullscreen and only records the size, where Unity resizes the window.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; Debug.Log($"Screen: {w}x{h}"); }
    }

    public static class Resources
    {
        public static Object Load(string path) => null;
        public static Object Load(string path, Type type) => null;
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        public static string GetString(string key, string fallback = "") => Prefs.TryGetValue(key, out var v) ? v : fallback;
        /// <summary>
        /// The value stays in memory until Save, where Unity also writes prefs to disk when the
        /// application quits.
        /// </summary>
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static int GetInt(string key, int fallback = 0) => int.TryParse(GetString(key), out int v) ? v : fallback;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }
        /// <summary>Forgets what is in memory, so the next read comes from the file (a new run).</summary>
        public static void Reload() => prefs = null;
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<byte[]> request;
        string _error;
        AssetBundle _bundle;
        public readonly string url;

        public WWW(string url)
        {
            this.url = url;
            request = Task.Run(async () =>
            {
                using var reply = await client.GetAsync(url);
                if (!reply.IsSuccessStatusCode) throw new HttpRequestException((int)reply.StatusCode + " " + reply.ReasonPhrase);
                return await reply.Content.ReadAsByteArrayAsync();
            });
        }
        /// <summary>
        /// Ignores version and caches nothing, so each call downloads again, unlike Unity.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);

        internal bool WaitDone()
        {
            try { request.Wait(); } catch (AggregateException ex) { _error = ex.InnerException?.Message ?? ex.Message; }
            return true;
        }
        public bool isDone => request.IsCompleted;
        public float progress => isDone ? 1f : 0f;
        public string error { get { if (isDone) WaitDone(); return _error; } }
        /// <summary>
        /// Blocks until the download ends, where Unity's WWW does not wait.
        /// </summary>
        public byte[] bytes { get { WaitDone(); return _error == null ? request.Result : new byte[0]; } }
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public AssetBundle assetBundle => _bundle ??= (error == null ? new AssetBundle(text) : null);
    }

    public class AssetBundle : Object
    {
        readonly List<string> names;
        readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
        internal AssetBundle(string list) { names = list.Split('\n').Select(n => n.Trim()).Where(n => n.Length > 0).ToList(); }
        public bool Contains(string name) => names.Contains(name);
        public Object Load(string name) => !Contains(name) ? null
            : loaded.TryGetValue(name, out var g) ? g : loaded[name] = new GameObject(name, true);
        public Object Load(string name, Type type) => type.IsAssignableFrom(typeof(GameObject)) ? Load(name) : null;
        /// <summary>
        /// Ignores its argument, so loaded objects live on, where Unity destroys them for true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { loaded.Clear(); destroyed = true; }
    }

    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
    public class Material : Object { }
    public class Camera : Behaviour { }
    public class AudioListener : Behaviour { }
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying;
        float playedAt;
        /// <summary>The playback position in seconds.</summary>
        public float time => isPlaying ? Time.time - playedAt : 0f;
        /// <summary>
        /// Plays no sound, and isPlaying stays true until Stop, where in Unity it turns false when
        /// the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; playedAt = Time.time; Debug.Log("AudioSource.Play: " + name + " at " + volume); }
        public void Stop() => isPlaying = false;
    }
}
