// Stand-in for the Unity engine (not Unity's code): renderers, materials, meshes, text, sound, animation and particles, as state only.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Materials, renderers, meshes, text, audio, animation and particles only store values and
    /// count calls; nothing is drawn or played.
    /// </summary>
    public class Material : Object
    {
        public Color color = Color.white;
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material() { }
        public Vector4 GetVector(string n) => vectors.TryGetValue(n, out var v) ? v : Vector4.zero;
        public void SetVector(string n, Vector4 v) => vectors[n] = v;
        public float GetFloat(string n) => floats.TryGetValue(n, out var f) ? f : 0;
        public void SetFloat(string n, float f) => floats[n] = f;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        // One material is made on first use when none was set.
        public Material[] materials
        {
            get { if (sharedMaterials == null || sharedMaterials.Length == 0) sharedMaterials = new[] { new Material() }; return sharedMaterials; }
            set => sharedMaterials = value;
        }
        /// <summary>
        /// Returns the shared material itself, unlike Unity, which gives the renderer its own copy
        /// on first read, so changes here reach every renderer sharing it.
        /// </summary>
        public Material material { get => materials[0]; set => sharedMaterials = new[] { value }; }
        public Material sharedMaterial { get => material; set => material = value; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

    // uv and vertices are copied in and out, as in Unity; new Mesh(n) has n vertices and n uvs.
    public class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        Vector2[] uvs = new Vector2[0];
        public Mesh() { }
        public Mesh(int vertexCount) { verts = new Vector3[vertexCount]; uvs = new Vector2[vertexCount]; }
        public int vertexCount => verts.Length;
        public Vector3[] vertices
        {
            get => (Vector3[])verts.Clone();
            set { verts = (Vector3[])value.Clone(); if (uvs.Length != verts.Length) uvs = new Vector2[verts.Length]; }
        }
        public Vector2[] uv { get => (Vector2[])uvs.Clone(); set => uvs = (Vector2[])value.Clone(); }
        internal Mesh Copy() => new Mesh { name = name, verts = verts, uvs = uvs };
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        [System.NonSerialized] bool own;
        // Like Unity, reading mesh first gives this filter its own copy of the shared mesh.
        public Mesh mesh
        {
            get { if (!own) { sharedMesh = sharedMesh == null ? new Mesh() : sharedMesh.Copy(); own = true; } return sharedMesh; }
            set { sharedMesh = value; own = true; }
        }
    }

    public class TextMesh : Component { public string text = ""; public Color color = Color.white; }
    public class GUIText : Behaviour { public string text = ""; public Color color = Color.white; }
    public class CanvasGroup : Component { public float alpha = 1; }

    public class AudioClip : Object { public AudioClip() { } }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying;
        public int playCount;            // Play calls, for tests
        public AudioClip lastOneShot;    // last PlayOneShot clip, for tests
        public int oneShotCount;
        public void Play() { isPlaying = true; playCount++; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { lastOneShot = c; oneShotCount++; }
        /// <summary>
        /// The volume scale is ignored in this stub, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale) => PlayOneShot(c);
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();   // every SetTrigger, in order
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AnimationState
    {
        public string name;
        public float time, speed = 1, length = 1;
    }

    // Play makes isPlaying true for `length` seconds of game time (1 s by default), or until Stop.
    public class Animation : Behaviour
    {
        public float length = 1;
        public float playingUntil = -1;
        List<AnimationState> states = new List<AnimationState>();
        public bool isPlaying => Time.time < playingUntil;
        public AnimationState this[string name]
        {
            get
            {
                var s = states.Find(a => a.name == name);
                if (s == null) states.Add(s = new AnimationState { name = name, length = length });
                return s;
            }
        }
        public bool Play() { playingUntil = Time.time + length; return true; }
        /// <summary>
        /// The clip name is ignored and every call plays for `length` seconds, unlike Unity, which
        /// plays the named clip.
        /// </summary>
        public bool Play(string name) => Play();
        public void Stop() { playingUntil = -1; }
        public void Sample() { }
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1, emissionRate = 10;
        public Color startColor = Color.white;
        public bool enableEmission = true, isPlaying;
        public int particleCount;   // total emitted by Emit
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Emit(int count) { particleCount += count; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; public Color color = Color.white; }
}
