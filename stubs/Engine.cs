// Stand-in for the Unity engine (not Unity's code): objects, components, messages, coroutines, frames and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine;

public class Object
{
    [NonSerialized] internal bool destroyed;
    [NonSerialized] internal readonly int id = ++Host.lastId;
    [NonSerialized] string _name = "";
    public virtual string name { get => _name; set => _name = value; }

    // A destroyed object equals null and is false, as in Unity.
    internal static bool Alive(Object o) => o is not null && !o.destroyed;
    public static bool operator ==(Object a, Object b) { bool x = !Alive(a), y = !Alive(b); return x || y ? x && y : ReferenceEquals(a, b); }
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => o is Object x ? this == x : o is null && destroyed;
    public override int GetHashCode() => id;
    public static implicit operator bool(Object o) => Alive(o);

    public static Object Instantiate(Object original) => Host.Clone(original, null, null);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);
    public static T Instantiate<T>(T original) where T : Object => (T)Host.Clone(original, null, null);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Host.Clone(original, position, rotation);
    public static void Destroy(Object obj) => Destroy(obj, 0);
    public static void Destroy(Object obj, float t) { if (Alive(obj)) Host.destroys.Add((obj, Host.time + t)); }
    public static void DontDestroyOnLoad(Object target) { var g = target as GameObject ?? (target as Component)?.gameObject; if (!Alive(g)) return; if (g.transform.p is null) g.kept = true; else Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects"); }
    public static Object FindObjectOfType(Type type) =>
        Host.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
}

public sealed class GameObject : Object
{
    [NonSerialized] internal readonly List<Component> comps = new();
    [NonSerialized] internal bool active = true, kept, prefab;
    [NonSerialized] readonly Transform tr;
    /// <summary>
    /// Any string is accepted as a tag in this stub. Unity throws when the tag is not defined in
    /// the project's tag list.
    /// </summary>
    public string tag { get; set; } = "Untagged";
    /// <summary>
    /// Any int is kept as the layer here. Unity only accepts layers 0 to 31 and logs an error for
    /// any other value.
    /// </summary>
    public int layer { get; set; }
    public GameObject() : this("New Game Object") { }
    public GameObject(string name) { this.name = name; tr = new Transform(); Attach(tr); Host.objects.Add(this); }
    public Transform transform => tr;
    public GameObject gameObject => this;
    public bool activeSelf => active;
    public bool activeInHierarchy => active && (tr.p is null || tr.p.gameObject.activeInHierarchy);
    // In the scene: alive and not under a prefab root.
    internal bool inScene => !destroyed && !tr.root.gameObject.prefab;
    public void SetActive(bool value) { if (active != value) { active = value; Host.Refresh(this); } }
    internal void Attach(Component c) { c.go = this; comps.Add(c); if (c is MonoBehaviour b) Host.behaviours.Add(b); }

    public Component AddComponent(Type type)
    {
        foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            foreach (var t in r.types) if (GetComponent(t) is null) AddComponent(t);
        var c = (Component)Host.New(type);
        Attach(c);
        if (c is MonoBehaviour b) Host.Sync(b);
        return c;
    }
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public Component GetComponent(Type type) => comps.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
    public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
    public void SendMessage(string methodName) => Host.Send(this, methodName, null);
    public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value);
    /// <summary>
    /// Only an exact name match is found here. Unity's GameObject.Find also reads a name that
    /// contains '/' as a path through the hierarchy.
    /// </summary>
    public static GameObject Find(string name) => Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
}

public class Component : Object
{
    [NonSerialized] internal GameObject go;
    public GameObject gameObject => go;
    public Transform transform => go?.transform;
    public override string name { get => go?.name; set { if (go is not null) go.name = value; } }
    /// <summary>
    /// This is read-only here. In Unity, Component.tag can also be set, which sets the tag of its
    /// GameObject.
    /// </summary>
    public string tag => go.tag;
    public Component GetComponent(Type type) => go.GetComponent(type);
    public T GetComponent<T>() => go.GetComponent<T>();
    public void SendMessage(string methodName) => go.SendMessage(methodName);
    public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
}

public class Behaviour : Component
{
    bool _enabled = true;
    public bool enabled { get => _enabled; set { if (_enabled == value) return; _enabled = value; if (this is MonoBehaviour b) Host.Sync(b); } }
}

public class MonoBehaviour : Behaviour
{
    [NonSerialized] internal bool awoken, started, live;
    public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine, null);
    public Coroutine StartCoroutine(string methodName, object value = null)
    {
        var m = Host.Method(GetType(), methodName);
        if (m != null && Host.Invoke(this, m, value) is IEnumerator e) return Host.StartRoutine(this, e, methodName);
        Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
        return new Coroutine { done = true };
    }
    public void StopCoroutine(string methodName) => Stop(c => c.method == methodName);
    public void StopAllCoroutines() => Stop(c => true);
    void Stop(Func<Coroutine, bool> which) { foreach (var c in Host.routines) if (ReferenceEquals(c.owner, this) && which(c)) c.done = true; }
}

// An asset object: never in the scene, gets no messages.
public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
    /// <summary>
    /// This only constructs the object. Unity also sends Awake and OnEnable to a newly created
    /// ScriptableObject.
    /// </summary>
    public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Host.New(type);
}

public class YieldInstruction { }
public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour owner; internal string method;
    internal readonly Stack<IEnumerator> stack = new();
    internal bool done; internal int ready; internal double until; internal object wait;
}

// The engine loop, driven by the program that plays the Unity player's part.
public static class Host
{
    /// <summary>
    /// Every frame in this stub advances time by exactly 1/60 s. In Unity, Time.deltaTime follows
    /// the real frame time and varies from frame to frame.
    /// </summary>
    internal const float DeltaTime = 1f / 60f;
    internal static int lastId, frame;
    internal static double time, levelStart;
    internal static bool building;
    internal static string pendingLoad;
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<MonoBehaviour> behaviours = new();
    internal static readonly List<Coroutine> routines = new();
    internal static readonly List<(Object obj, double at)> destroys = new();
    internal static readonly List<(string name, Action build)> scenes = new();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new();
    const BindingFlags All = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void RegisterScene(string name, Action build) => scenes.Add((name, build));
    public static void LoadScene(string name) { pendingLoad = null; Load(name); }
    public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };
    public static IEnumerable<GameObject> Objects => objects.Where(g => g.inScene).ToList();
    public static void Run(float seconds) { for (int n = (int)Math.Ceiling(seconds / DeltaTime - 1e-3); n > 0; n--) Frame(); }

    public static void Frame()
    {
        frame++;
        time = frame / 60.0;
        foreach (var b in behaviours.ToArray()) if (b.live && !b.started && !b.destroyed) { b.started = true; Msg(b, "Start"); }
        Pass("Update");
        foreach (var c in routines.ToArray()) if (Ready(c)) Step(c);
        Pass("LateUpdate");
        // Physics runs once per frame here, after LateUpdate, with a fixed 1/60 s step. In Unity,
        // the fixed-step physics and its collision and trigger messages come before Update, and
        // may run zero or several times in one frame.
        Physics.Step(DeltaTime);
        for (var due = Due(); due.Count > 0; due = Due()) foreach (var d in due) DestroyNow(d.obj);
        if (pendingLoad != null) { var n = pendingLoad; pendingLoad = null; Load(n); }
        Purge();
    }

    public static void Reset()
    {
        foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
        foreach (var c in routines) c.done = true;
        objects.Clear(); behaviours.Clear(); routines.Clear(); destroys.Clear(); scenes.Clear();
        pendingLoad = null; building = false; frame = 0; time = levelStart = 0;
        Application.Reset(); Input.Reset(); Screen.width = 1280; Screen.height = 720;
        PlayerPrefs.Reset(); Resources.Reset(); Physics.Reset(); Debug.errors.Clear();
    }

    static List<(Object obj, double at)> Due()
    {
        var due = destroys.Where(d => d.at <= time + 1e-9).ToList();
        destroys.RemoveAll(d => d.at <= time + 1e-9);
        return due;
    }

    static void Pass(string message) { foreach (var b in behaviours.ToArray()) if (b.live && b.started && !b.destroyed) Msg(b, message); }

    static void Purge()
    {
        objects.RemoveAll(g => g.destroyed); behaviours.RemoveAll(b => b.destroyed);
        routines.RemoveAll(c => c.done); destroys.RemoveAll(d => d.obj.destroyed);
    }

    static void Load(string name)
    {
        int index = scenes.FindIndex(s => s.name == name);
        if (index < 0) { Debug.LogError("Scene '" + name + "' is not registered."); return; }
        foreach (var g in objects.ToArray()) if (g.inScene && g.transform.p is null && !g.kept) DestroyNow(g);
        Purge();
        levelStart = time;
        Application.loadedLevelName = name; Application.loadedLevel = index;
        building = true;
        try { scenes[index].build(); } finally { building = false; }
        // As if deserialized: Awake/OnEnable of what the builder made, in the order it was added.
        foreach (var b in behaviours.ToArray()) Sync(b);
        foreach (var b in behaviours.ToArray())
            if (b.awoken && !b.destroyed && b.go.inScene && b.go.activeInHierarchy) Msg(b, "OnLevelWasLoaded", index);
    }

    internal static List<GameObject> Tree(GameObject g)
    {
        var list = new List<GameObject> { g };
        for (int i = 0; i < list.Count; i++) list.AddRange(list[i].transform.children.Select(t => t.gameObject));
        return list;
    }

    internal static void Refresh(GameObject g) { foreach (var x in Tree(g)) foreach (var c in x.comps.ToArray()) if (c is MonoBehaviour b) Sync(b); }

    // Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object.
    internal static void Sync(MonoBehaviour b)
    {
        if (b.destroyed) return;
        var g = b.go;
        if (!b.awoken && g.inScene && g.activeInHierarchy) { if (building) return; b.awoken = true; Msg(b, "Awake"); }
        bool act = !b.destroyed && g.inScene && g.activeInHierarchy, live = act && b.awoken && b.enabled;
        if (live != b.live) { b.live = live; Msg(b, live ? "OnEnable" : "OnDisable"); }
        if (!act) foreach (var c in routines) if (ReferenceEquals(c.owner, b)) c.done = true;
    }

    internal static void DestroyNow(Object o)
    {
        if (!Object.Alive(o)) return;
        if (o is GameObject g)
        {
            var tree = Tree(g);
            foreach (var x in tree) foreach (var c in x.comps.ToArray()) if (c is MonoBehaviour b) Unlive(b);
            g.transform.Detach();
            foreach (var x in tree) { x.destroyed = true; foreach (var c in x.comps) Kill(c); }
        }
        else if (o is Component c)
        {
            // Destroying a Transform is ignored silently here. Unity logs an error and leaves the
            // Transform in place.
            if (c is Transform) return;
            if (c is MonoBehaviour b) Unlive(b);
            Kill(c);
            c.go.comps.RemoveAll(x => ReferenceEquals(x, c));
        }
        else o.destroyed = true;
    }
    static void Unlive(MonoBehaviour b) { if (b.live) { b.live = false; Msg(b, "OnDisable"); } if (b.awoken) Msg(b, "OnDestroy"); }
    static void Kill(Component c) { c.destroyed = true; foreach (var r in routines) if (ReferenceEquals(r.owner, c)) r.done = true; }

    // Messages: a method of that name on the game's classes, whatever its access, with 0 or 1 parameter.
    internal static MethodInfo Method(Type type, string name)
    {
        if (methods.TryGetValue((type, name), out var m)) return m;
        for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && !x.IsAbstract && x.GetParameters().Length <= 1);
        return methods[(type, name)] = m;
    }

    internal static object Invoke(object target, MethodInfo m, object arg)
    {
        try
        {
            var ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                var pt = ps[0].ParameterType;
                if (arg != null && !pt.IsInstanceOfType(arg) && arg is IConvertible) arg = Convert.ChangeType(arg, pt);
                if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                args = new[] { arg };
            }
            return m.Invoke(target, args);
        }
        catch (Exception e) { Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); return null; }
    }

    internal static void Msg(MonoBehaviour b, string name, object arg = null)
    {
        var m = Method(b.GetType(), name);
        if (m != null && Invoke(b, m, arg) is IEnumerator e) StartRoutine(b, e, null);
    }

    internal static void Send(GameObject g, string name, object arg)
    {
        bool any = false;
        foreach (var c in g.comps.ToArray())
            if (c is MonoBehaviour b && !b.destroyed && Method(b.GetType(), name) != null) { any = true; Msg(b, name, arg); }
        if (!any) Debug.LogError("SendMessage " + name + " has no receiver!");
    }

    // Physics messages go to the awake behaviours of an active object.
    internal static void Notify(GameObject g, string name, object arg)
    {
        if (Object.Alive(g) && g.activeInHierarchy)
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour b && b.awoken && !b.destroyed) Msg(b, name, arg);
    }

    // Coroutines: run at once to the first yield, then resumed after Update.
    internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator e, string method)
    {
        var c = new Coroutine { owner = b, method = method };
        if (!b.go.activeInHierarchy)
        {
            Debug.LogError("Coroutine couldn't be started: " + b.name + " is inactive!");
            c.done = true; return c;
        }
        c.stack.Push(e); routines.Add(c); Step(c);
        return c;
    }

    static bool Ready(Coroutine c)
    {
        if (!c.done && c.owner.destroyed) c.done = true;
        if (c.done || frame < c.ready || time + 1e-6 < c.until) return false;
        return c.wait is Coroutine o ? o.done : c.wait is WWW w ? w.isDone : true;
    }

    static void Step(Coroutine c)
    {
        while (!c.done)
        {
            var e = c.stack.Peek();
            bool more;
            try { more = e.MoveNext(); }
            catch (Exception ex) { Debug.LogException(ex); c.done = true; return; }
            if (c.done) return;
            if (!more) { c.stack.Pop(); if (c.stack.Count == 0) c.done = true; continue; }
            object y = e.Current;
            c.ready = frame + 1; c.until = 0; c.wait = null;
            if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
            if (y is Coroutine other && other.done) continue;
            if (y is WaitForSeconds w) c.until = time + w.seconds;
            else if (y is Coroutine || y is WWW) c.wait = y;
            return;
        }
    }

    internal static object New(Type t)
    {
        try { return Activator.CreateInstance(t, true); } catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
    }

    // Instantiate: copies as Unity's serializer would, references inside the copy mapped to the copies.
    internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
    {
        if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
        var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        var src = original as GameObject ?? (original as Component)?.gameObject;
        if (src is null)
        {
            var copy = (Object)New(original.GetType());
            CopyFields(original, copy, map, 0);
            copy.name = original.name + "(Clone)";
            return copy;
        }
        var pairs = new List<(Component, Component)>();
        var root = CloneTree(src, null, map, pairs);
        foreach (var (a, b) in pairs) CopyFields(a, b, map, 0);
        root.name = src.name + "(Clone)";
        var t = root.transform;
        t.localPosition = pos ?? src.transform.position; t.localRotation = rot ?? src.transform.rotation; t.localScale = src.transform.localScale;
        Refresh(root);
        return (Object)map[original];
    }

    static GameObject CloneTree(GameObject s, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
    {
        var d = new GameObject(s.name) { tag = s.tag, layer = s.layer, active = s.active };
        Transform st = s.transform, dt = d.transform;
        map[s] = d; map[st] = dt;
        if (parent is not null) { dt.p = parent; parent.children.Add(dt); }
        dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
        foreach (var c in s.comps)
            if (c is not Transform && !c.destroyed) { var k = (Component)New(c.GetType()); d.Attach(k); map[c] = k; pairs.Add((c, k)); }
        foreach (var ch in st.children.ToArray()) CloneTree(ch.gameObject, dt, map, pairs);
        return d;
    }

    static readonly object Keep = new object();

    // Game types: public or [SerializeField] fields, not [NonSerialized]/readonly. Engine types: all but [NonSerialized].
    static void CopyFields(object s, object d, Dictionary<object, object> map, int depth)
    {
        for (var t = s.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
        {
            bool engine = t.Assembly == typeof(Object).Assembly;
            foreach (var f in t.GetFields(All))
                if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsLiteral && (engine || !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))))
                {
                    var v = CopyValue(f.GetValue(s), map, engine, depth);
                    if (v != Keep) f.SetValue(d, v);
                }
        }
    }

    static object CopyValue(object v, Dictionary<object, object> map, bool engine, int depth)
    {
        // A null field stays null in the copy. Unity's serializer does not keep null for a field
        // whose type is a [Serializable] class, so a Unity copy gets a new instance there.
        if (v is null) return null;
        if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
        var t = v.GetType();
        if (t.IsValueType || v is string) return v;
        if (depth > 8 || v is Delegate) return Keep;
        if (v is Array a)
        {
            if (a.Rank != 1) return Keep;
            if (t.GetElementType().IsValueType) return a.Clone();
            var c = Array.CreateInstance(t.GetElementType(), a.Length);
            for (int i = 0; i < a.Length; i++) { var x = CopyValue(a.GetValue(i), map, engine, depth + 1); if (x == Keep) return Keep; c.SetValue(x, i); }
            return c;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
        {
            var l = (IList)Activator.CreateInstance(t);
            foreach (var e in (IList)v) { var x = CopyValue(e, map, engine, depth + 1); if (x == Keep) return Keep; l.Add(x); }
            return l;
        }
        if (engine && v is IDictionary dict)
        {
            var n = (IDictionary)Activator.CreateInstance(t);
            foreach (DictionaryEntry e in dict) { var x = CopyValue(e.Value, map, engine, depth + 1); n[e.Key] = x == Keep ? e.Value : x; }
            return n;
        }
        if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly) { var c = New(t); CopyFields(v, c, map, depth + 1); return c; }
        return Keep;
    }
}
