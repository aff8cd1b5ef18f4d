// Stand-in for the Unity engine (not Unity's code): transforms, colliders, rigidbodies, raycasts and cameras.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Transforms form a parent tree that stores local position, rotation and scale and derives world
/// values by walking up to the root. Colliders and rigidbodies only hold state. Physics.Step,
/// driven by the host each frame, moves non-kinematic bodies, tests every pair of box bounds and
/// sends Enter and Exit messages through the host. Raycast returns the nearest box hit, and Camera
/// maps points with a plain perspective model.
/// </summary>
public class Transform : Component
{
    [NonSerialized] internal Transform p;
    [NonSerialized] internal readonly List<Transform> children = new();
    internal Transform() { }
    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = Vector3.one;
    public Transform parent { get => p; set => SetParent(value, true); }
    public void SetParent(Transform parent, bool worldPositionStays)
    {
        if (!Alive(parent)) parent = null;
        if (ReferenceEquals(parent, p)) return;
        for (var t = parent; t is not null; t = t.p) if (ReferenceEquals(t, this)) { Debug.LogError("Cannot parent " + name + " under itself."); return; }
        Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
        Detach(); p = parent; parent?.children.Add(this);
        if (worldPositionStays) { position = wp; rotation = wr; localScale = parent is null ? ws : Div(ws, parent.lossyScale); }
        Host.Refresh(gameObject);
    }
    internal void Detach() { p?.children.RemoveAll(c => ReferenceEquals(c, this)); p = null; }

    public Vector3 position { get => p is null ? localPosition : p.TransformPoint(localPosition); set => localPosition = p is null ? value : p.InverseTransformPoint(value); }
    public Quaternion rotation { get => p is null ? localRotation : p.rotation * localRotation; set => localRotation = p is null ? value : Quaternion.Inverse(p.rotation) * value; }
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
    public Vector3 lossyScale => p is null ? localScale : Vector3.Scale(p.lossyScale, localScale);
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 right => rotation * Vector3.right;
    public Vector3 up => rotation * Vector3.up;
    public Transform root => p is null ? this : p.root;
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    public Vector3 TransformPoint(Vector3 v) { var q = localPosition + localRotation * Vector3.Scale(localScale, v); return p is null ? q : p.TransformPoint(q); }
    public Vector3 InverseTransformPoint(Vector3 v) { var q = p is null ? v : p.InverseTransformPoint(v); return Div(Quaternion.Inverse(localRotation) * (q - localPosition), localScale); }
    static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
}

// Every collider is an axis-aligned box in world space (rotation ignored).
public class Collider : Component
{
    public bool enabled { get; set; } = true;
    public bool isTrigger { get; set; }
    public Rigidbody attachedRigidbody
    {
        get { for (var t = transform; t is not null; t = t.p) if (t.gameObject.GetComponent(typeof(Rigidbody)) is Rigidbody r) return r; return null; }
    }
    internal virtual Vector3 Center => Vector3.zero;
    internal virtual Vector3 Extents => Vector3.one * 0.5f;
    public Bounds bounds
    {
        get
        {
            Vector3 s = transform.lossyScale, e = Vector3.Scale(Extents, s);
            return new Bounds(transform.position + Vector3.Scale(Center, s), new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z)) * 2);
        }
    }
}
public class BoxCollider : Collider
{
    public Vector3 center { get; set; }
    public Vector3 size { get; set; } = Vector3.one;
    internal override Vector3 Center => center;
    internal override Vector3 Extents => size * 0.5f;
}
public class SphereCollider : Collider
{
    public Vector3 center { get; set; }
    public float radius { get; set; } = 0.5f;
    internal override Vector3 Center => center;
    /// <summary>
    /// A sphere counts as its enclosing cube, so contacts and raycasts can hit its corners, unlike
    /// Unity, which tests the true sphere.
    /// </summary>
    internal override Vector3 Extents => new Vector3(radius, radius, radius);
}

public class Rigidbody : Component
{
    public bool useGravity { get; set; } = true;
    public bool isKinematic { get; set; }
    public Vector3 velocity { get; set; }
}

public class Collision
{
    internal Collision(Collider other) { collider = other; }
    public Collider collider { get; }
    public GameObject gameObject => collider.gameObject;
    public Transform transform => collider.transform;
}

public struct RaycastHit
{
    public Vector3 point { get; set; }
    public float distance { get; set; }
    public Collider collider { get; set; }
    public Transform transform => collider?.transform;
}

public static class Physics
{
    public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    static readonly Dictionary<(int, int), (Collider a, Collider b, bool trigger)> touching = new();

    static IEnumerable<Component> Live() => Host.objects.Where(g => g.inScene && g.activeInHierarchy).SelectMany(g => g.comps).Where(c => !c.destroyed);
    static List<Collider> Colliders() => Live().OfType<Collider>().Where(c => c.enabled).ToList();

    public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = ~4)
    {
        hitInfo = default;
        bool found = false;
        foreach (var c in Colliders())
            if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.IntersectRay(ray, out float d) && (found ? d < hitInfo.distance : d <= maxDistance))
            {
                found = true;
                hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
            }
        return found;
    }

    // Gravity, then contacts: pairs that begin or stop touching, one of them with a Rigidbody.
    internal static void Step(float dt)
    {
        // Bodies only drift under gravity; overlapping colliders are never pushed apart, unlike
        // Unity, which resolves contacts, and no Stay messages are ever sent.
        foreach (var r in Live().OfType<Rigidbody>().ToList())
            if (!r.isKinematic) { if (r.useGravity) r.velocity += gravity * dt; r.transform.position += r.velocity * dt; }
        var cols = Colliders();
        var bounds = cols.Select(c => c.bounds).ToArray();
        var bodies = cols.Select(c => c.attachedRigidbody).ToArray();
        var now = new HashSet<(int, int)>();
        var enter = new List<(Collider, Collider, bool)>();
        for (int i = 0; i < cols.Count; i++)
            for (int j = i + 1; j < cols.Count; j++)
            {
                // Kinematic bodies still send collision messages against static colliders here,
                // unlike Unity, which sends none for that pair.
                if (bodies[i] is null ? bodies[j] is null : ReferenceEquals(bodies[i], bodies[j])) continue;
                if (!bounds[i].Intersects(bounds[j])) continue;
                Collider a = cols[i], b = cols[j];
                if (a.id > b.id) (a, b) = (b, a);
                now.Add((a.id, b.id));
                if (!touching.ContainsKey((a.id, b.id))) enter.Add(touching[(a.id, b.id)] = (a, b, a.isTrigger || b.isTrigger));
            }
        foreach (var k in touching.Keys.Where(k => !now.Contains(k)).ToList())
        {
            var e = touching[k];
            touching.Remove(k);
            if (e.a && e.b) Contact(e, "Exit");
        }
        foreach (var e in enter) Contact(e, "Enter");
    }

    static void Contact((Collider a, Collider b, bool trigger) e, string phase)
    {
        if (e.trigger) { Host.Notify(e.a.gameObject, "OnTrigger" + phase, e.b); Host.Notify(e.b.gameObject, "OnTrigger" + phase, e.a); }
        else { Host.Notify(Target(e.a), "OnCollision" + phase, new Collision(e.b)); Host.Notify(Target(e.b), "OnCollision" + phase, new Collision(e.a)); }
    }
    // Collision messages go to the object of the collider's Rigidbody, else of the collider.
    static GameObject Target(Collider c) => c.attachedRigidbody?.gameObject ?? c.gameObject;

    internal static void Reset() { touching.Clear(); gravity = new Vector3(0, -9.81f, 0); }
}

// A simple perspective camera looking along its transform's forward.
public class Camera : Behaviour
{
    public float fieldOfView = 60, nearClipPlane = 0.3f;
    public static Camera main =>
        Host.objects.Where(g => g.inScene && g.activeInHierarchy && g.tag == "MainCamera").SelectMany(g => g.comps)
            .OfType<Camera>().FirstOrDefault(c => c.enabled && !c.destroyed);
    public float aspect => (float)Screen.width / Screen.height;
    float Tan => MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
    public Vector3 WorldToViewportPoint(Vector3 position)
    {
        var l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
        float h = Tan * l.z;
        return new Vector3(0.5f + l.x / (2 * h * aspect), 0.5f + l.y / (2 * h), l.z);
    }
    public Vector3 ViewportToWorldPoint(Vector3 position)
    {
        float h = Tan * position.z;
        var l = new Vector3((position.x - 0.5f) * 2 * h * aspect, (position.y - 0.5f) * 2 * h, position.z);
        return transform.position + transform.rotation * l;
    }
    public Vector3 WorldToScreenPoint(Vector3 position) { var v = WorldToViewportPoint(position); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
    public Ray ViewportPointToRay(Vector3 position)
    {
        var near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
        return new Ray(near, near - transform.position);
    }
    public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height));
}
