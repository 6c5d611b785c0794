// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour and Transform:
// a live hierarchy with Unity's null and bool rules for destroyed objects, deep-copying Instantiate and
// end-of-frame Destroy. The frame loop lives in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;
        public virtual string name { get => _name; set => _name = value; }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : (!Dead(b) && ReferenceEquals(a, b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object u ? this == u : (o == null && Dead(this));
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Gives the bare name here, while Unity's ToString appends the type in parentheses, as in
        /// Cube (UnityEngine.GameObject).
        /// </summary>
        public override string ToString() => name;

        public static void Destroy(Object obj) { if (!Dead(obj)) Host.destroyQueue.Add(obj); }
        public static void DontDestroyOnLoad(Object obj) { if (obj is GameObject g) g.keptOnLoad = true; }
        public static Object Instantiate(Object original) => Instantiate(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, (Vector3?)position, rotation);
        static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) throw new ArgumentException("Instantiate: the object is null");
            var map = new Dictionary<object, object>();
            GameObject copy = src.CloneTree(null, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                Host.CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            return original is Component c ? (Object)map[c] : copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>The object's own active state; Unity 4 still lets scripts set it as the field active.</summary>
        public bool active = true;
        internal bool keptOnLoad;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) : this(name, false) { }
        /// <summary>An asset (asset is true) stays out of the scene until it is instantiated.</summary>
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!asset) Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public GameObject gameObject => this;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        /// <summary>
        /// AddComponent here only creates and attaches the component, while Unity's also runs its
        /// Awake at once.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
        /// <summary>
        /// Children are searched in any state here, inactive ones included, while Unity's
        /// GetComponentsInChildren without includeInactive skips inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : class =>
            components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();

        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (var g in Host.objects.ToList())
            {
                if (g.destroyed || g.name != parts[0] || (parts.Length > 1 && g.transform.parent != null)) continue;
                Transform t = g.transform;
                for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        /// <summary>
        /// An undefined tag simply matches nothing here and gives an empty array, whereas Unity
        /// throws for a tag missing from its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();

        internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(name) { active = active, tag = tag };
            map[this] = g;
            map[transform] = g.transform;
            g.transform.localPosition = transform.localPosition;
            g.transform.localRotation = transform.localRotation;
            g.transform.localScale = transform.localScale;
            if (parent != null) g.transform.SetParent(parent, false);
            foreach (var c in components.Where(c => !(c is Transform) && !c.destroyed))
            {
                // Cloned components get no Awake call here, while Unity's Instantiate runs Awake
                // on those of active objects.
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var child in transform.children.ToList()) child.gameObject.CloneTree(g.transform, map);
            return g;
        }
    }

    public class Component : Object
    {
        GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public string tag { get => owner.tag; set => owner.tag = value; }
        public T GetComponent<T>() where T : class => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public Component GetComponent(string type) => owner.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }
        /// <summary>Moves the transform under parent; with worldPositionStays its world place, turn and size stay.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            _parent?.children.Remove(this);
            _parent = parent;
            parent?.children.Add(this);
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
            Vector3 s = parent == null ? Vector3.one : parent.lossyScale;
            localScale = new Vector3(s.x == 0 ? 0 : scale.x / s.x, s.y == 0 ? 0 : scale.y / s.y, s.z == 0 ? 0 : scale.z / s.z);
        }
        public int childCount => children.Count;
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
                if (part.Length > 0 && (t = t.children.FirstOrDefault(c => !c.destroyed && c.name == part)) == null) return null;
            return t;
        }
        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition);
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 d = Quaternion.Inverse(_parent.rotation) * (value - _parent.position), s = _parent.lossyScale;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
        /// <summary>foreach over a transform walks its children as they are when it starts.</summary>
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
