// Stand-in for the Unity player's frame loop (the host's part): Start once, then Update, on enabled behaviours
// of active objects, called by name as Unity does; then coroutines resume; then destroyed objects go and
// Time.time advances by a fixed frame length. Also Time, Debug, Coroutine, WaitForSeconds and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        public static int frameCount;
        public static bool Quit;
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Runs one frame of the player.</summary>
        public static void Frame()
        {
            if (Quit) return;
            var live = objects.Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) continue;
                b.started = true;
                if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e);
            }
            foreach (var b in live)
                if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var r in routines.ToList()) r.Resume();
            routines.RemoveAll(r => r.done);
            EndOfFrame();
            Time.time += Time.deltaTime;
            frameCount++;
        }

        /// <summary>Runs frames until the condition holds or the frame count runs out; true when it held.</summary>
        public static bool RunUntil(Func<bool> done, int maxFrames = 2000)
        {
            for (int i = 0; i < maxFrames && !Quit; i++) { if (done()) return true; Frame(); }
            return done();
        }

        /// <summary>Clears the scene for a new run: every object, routine and clock.</summary>
        public static void Reset()
        {
            foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            objects.Clear(); routines.Clear(); destroyQueue.Clear();
            Time.time = 0; frameCount = 0; Quit = false;
            SignIn.Reset();
        }

        static object Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, Any, null, Type.EmptyTypes, null);
            try { return m?.Invoke(b, null); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
        }

        internal static void EndOfFrame()
        {
            var queue = destroyQueue.ToList();
            destroyQueue.Clear();
            foreach (var o in queue)
            {
                if (o is GameObject g) Kill(g);
                else if (o is Component c) { c.destroyed = true; c.gameObject?.components.Remove(c); }
                else o.destroyed = true;
            }
        }

        static void Kill(GameObject g)
        {
            foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
            foreach (var c in g.components) c.destroyed = true;
            g.destroyed = true;
            g.transform.parent = null;
            objects.Remove(g);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Coroutine(owner, routine);
            routines.Add(r);
            r.Step();
            return r;
        }

        internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Any | BindingFlags.DeclaredOnly))
                {
                    // Only public, writable, serializable fields are copied here, so private
                    // [SerializeField] fields start at their defaults in the clone, while Unity
                    // copies them.
                    if (f.IsNotSerialized || f.IsInitOnly || !f.IsPublic) continue;
                    object v = f.GetValue(from);
                    if (v is System.Array a && !(v is string))
                    {
                        var n = (System.Array)a.Clone();
                        for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map), i);
                        v = n;
                    }
                    f.SetValue(to, Remap(v, map));
                }
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
        }

        static object Remap(object v, Dictionary<object, object> map) => v != null && map.TryGetValue(v, out var n) ? n : v;
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        object waitOn;
        int yieldFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal void Step()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception ex) { Debug.LogException(ex); more = false; }
            if (!more) { done = true; return; }
            waitOn = routine.Current;
            yieldFrame = Host.frameCount;
            if (waitOn is WaitForSeconds w) w.until = Time.time + w.seconds;
        }

        internal void Resume()
        {
            if (done) return;
            // Besides finishing or throwing, a coroutine here ends only when its owner or the
            // owner's GameObject is destroyed, while Unity also stops coroutines when the owner's
            // GameObject is deactivated.
            if (owner == null || owner.gameObject == null) { done = true; return; }
            bool ready = waitOn switch
            {
                Coroutine c => c.done,
                WaitForSeconds w => Time.time >= w.until,
                WWW www => www.WaitDone(),
                AsyncOperation op => op.isDone,
                _ => Host.frameCount > yieldFrame
            };
            if (ready) Step();
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Here an operation is done, with progress 1, from the start, so a coroutine yielding it
        /// resumes on the next frame, whereas a Unity async load finishes over later frames.
        /// </summary>
        public bool isDone = true;
        public float progress = 1f;
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// This stub advances Time.time by a fixed 0.02 seconds each frame, whereas Unity's
        /// deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception ex) => Console.WriteLine(ex);
    }
}
